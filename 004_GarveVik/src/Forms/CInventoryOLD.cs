/*
 * Lets a user count stock for one company's articles and record the counts that changed. The
 * ShowDialog overload taking a COlf and a user id must be used, because it sets Olf and UserId,
 * which every later database read, stock lookup and write relies on; the constructor only prepares
 * the filter controls. A search reloads the grid from the database through a new data context and
 * asks Olf for each article's current stock. OK writes only rows whose new count differs from that
 * stock, while print and nullify work on the grid rows alone. Each event handler forwards to an On
 * method inside try/catch, so exceptions are shown through CMessage instead of propagating.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BELRATIA;
using BELRATIA.Common;
using GarveVik.Common;
using GarveVik.Data;
using GarveVik.Operations.Olf;
using GarveVik.Operations.Olf.Printer;

namespace GarveVik.Forms
{
    internal partial class CInventoryOLD : Form
    {
        /// <summary>
        /// Grid column positions; GetColumn and GetCell cast these to ints, so the order must match
        /// the order the designer adds the columns: Nr, name, stock, new count, note.
        /// </summary>
        enum EIndex
        {
            ArticleNr,
            ArticleName,
            PreviousAmount,
            Amount,
            Reason
        }

        // Private fields
        #region

        private string UserId;
        /// <summary>
        /// Supplies the connection string, company id, stock reads and writes and the print preview
        /// setting; it is assigned only in ShowDialog, so it is null before that.
        /// </summary>
        private COlf Olf;

        #endregion

        // Public methods
        #region

        public CInventoryOLD()
        {
            // Must run first, since DisplayFilter writes to the text box and combo box that it
            // creates.
            InitializeComponent();
            DisplayFilter();
        }

        /// <summary>
        /// The fields are set before anything else because DisplayUser and DisplayInventory build
        /// their connection from Olf and query by UserId.
        /// </summary>
        public DialogResult ShowDialog(COlf Olf, string UserId)
        {
            this.Olf = Olf;
            this.UserId = UserId;

            // Initialize fields
            SelectedDateTime = DateTime.Now;

            // Fill components
            DisplayUser();
            // Uses the filter and limit prepared in the constructor, so the first listing holds up
            // to 25 articles.
            DisplayInventory();

            // Show dialog
            return ShowDialog();
        }

        #endregion

        // Private events
        #region

        private void ButtonSearch_Click(object Sender, EventArgs EventArgument)
        {
            // Catch exceptions
            try
            {
                // Run OnButtonSearchClick
                OnButtonSearchClick();
            }
            // Catch exceptions
            catch (Exception Exception)
            {
                // Display exception
                CMessage.Instance.DisplayException(Exception);
            }
        }

        /// <summary>
        /// An exception from UpdateInventory lands here before DialogResult and Close run, so the
        /// dialog stays open; rows handled before the failing one have already been passed to Olf.
        /// </summary>
        private void ButtonOk_Click(object Sender, EventArgs EventArgument)
        {
            // Catch exceptions
            try
            {
                // Run OnButtonOkClick
                OnButtonOkClick();
            }
            // Catch exceptions
            catch (Exception Exception)
            {
                // Display exception
                CMessage.Instance.DisplayException(Exception);
            }
        }

        /// <summary>
        /// Any exception from closing is reported the same way as for the other buttons.
        /// </summary>
        private void ButtonCancel_Click(object Sender, EventArgs EventArgument)
        {
            // Catch exceptions
            try
            {
                // Run OnButtonCancelClick
                OnButtonCancelClick();
            }
            // Catch exceptions
            catch (Exception Exception)
            {
                // Display exception
                CMessage.Instance.DisplayException(Exception);
            }
        }

        /// <summary>
        /// Printing reads only the grid, so it reflects unsaved edits.
        /// </summary>
        private void ButtonPrint_Click(object Sender, EventArgs EventArgument)
        {
            // Catch exceptions
            try
            {
                // Run OnButtonPrintClick
                OnButtonPrintClick();
            }
            // Catch exceptions
            catch (Exception Exception)
            {
                // Display exception
                CMessage.Instance.DisplayException(Exception);
            }
        }

        /// <summary>
        /// Nullifying only edits the grid; nothing is stored until OK.
        /// </summary>
        private void ButtonNullify_Click(object Sender, EventArgs EventArgument)
        {
            // Catch exceptions
            try
            {
                // Run OnButtonNullifyClick
                OnButtonNullifyClick();
            }
            // Catch exceptions
            catch (Exception Exception)
            {
                // Display exception
                CMessage.Instance.DisplayException(Exception);
            }
        }

        /// <summary>
        /// Enter in the filter box starts a search.
        /// </summary>
        private void TextBoxFilter_KeyDown(object Sender, KeyEventArgs EventArgument)
        {
            // Catch exceptions
            try
            {
                // Run OnTextBoxFilterKeyDown
                OnTextBoxFilterKeyDown(EventArgument);
            }
            // Catch exceptions
            catch (Exception Exception)
            {
                // Display exception
                CMessage.Instance.DisplayException(Exception);
            }
        }

        /// <summary>
        /// Enter in the limit box starts a search, so a typed number works as well as a listed one.
        /// </summary>
        private void ComboBoxLimit_KeyDown(object Sender, KeyEventArgs EventArgument)
        {
            // Catch exceptions
            try
            {
                // Run OnComboBoxLimitKeyDown
                OnComboBoxLimitKeyDown(EventArgument);
            }
            // Catch exceptions
            catch (Exception Exception)
            {
                // Display exception
                CMessage.Instance.DisplayException(Exception);
            }
        }

        /// <summary>
        /// Raised when the grid cannot format or parse a cell value.
        /// </summary>
        private void DataGridViewInventory_DataError(object Sender, DataGridViewDataErrorEventArgs EventArgument)
        {
            // Catch exceptions
            try
            {
                // Run OnDataGridViewInventoryDataError
                OnDataGridViewInventoryDataError(EventArgument);
            }
            // Catch exceptions
            catch (Exception Exception)
            {
                // Display exception
                CMessage.Instance.DisplayException(Exception);
            }
        }

        #endregion

        // Private methods
        #region

        private void OnButtonSearchClick()
        {
            // Display inventory
            DisplayInventory();
        }

        /// <summary>
        /// Only an OK answer continues; any other answer leaves the grid untouched and the dialog
        /// open.
        /// </summary>
        private void OnButtonOkClick()
        {
            // Confirm update
            if (CMessage.Instance.DisplayOkCancel("Detta kommer att utföra inventeringen med ovan gjorda ändringar!\nFortsätt?") != DialogResult.OK)
                return;

            // Update inventory
            UpdateInventory();

            // Set dialog result
            DialogResult = DialogResult.OK;

            // Close dialog
            Close();
        }

        /// <summary>
        /// Closing a modal form whose DialogResult is still None makes ShowDialog return Cancel.
        /// </summary>
        private void OnButtonCancelClick()
        {
            // Close dialog
            Close();
        }

        /// <summary>
        /// The printed list comes from the grid as it stands.
        /// </summary>
        private void OnButtonPrintClick()
        {
            // Print inventory
            PrintInventory();
        }

        /// <summary>
        /// After this, pressing OK records every row whose stock was not already zero.
        /// </summary>
        private void OnButtonNullifyClick()
        {
            // Nullify inventory
            NullifyInventory();
        }

        /// <summary>
        /// Setting ThrowException to false keeps a cell value error from being thrown; the cell's
        /// value is read later by GetDouble, which maps unusable values to null and callers to 0.
        /// </summary>
        private void OnDataGridViewInventoryDataError(DataGridViewDataErrorEventArgs EventArgument)
        {
            // Do not throw exception
            EventArgument.ThrowException = false;
        }
        
        /// <summary>
        /// Runs the same search as the button; SuppressKeyPress keeps the Enter key from going on
        /// to the text box.
        /// </summary>
        private void OnTextBoxFilterKeyDown(KeyEventArgs EventArgument)
        {
            // Handle key
            switch (EventArgument.KeyCode)
            {
                // "Enter"
                case Keys.Return:
                // Button search click
                OnButtonSearchClick();

                // Suppress key
                EventArgument.SuppressKeyPress = true;
                // Other keys fall through untouched so normal typing works.
                break;
            }
        }

        /// <summary>
        /// The limit box is editable, so a typed value is read by StringToInt when the search runs.
        /// </summary>
        private void OnComboBoxLimitKeyDown(KeyEventArgs EventArgument)
        {
            // Handle key
            switch (EventArgument.KeyCode)
            {
                // "Enter"
                case Keys.Return:
                // Button search click
                OnButtonSearchClick();

                // Suppress key
                EventArgument.SuppressKeyPress = true;
                // Other keys pass through to the combo box.
                break;
            }
        }

        /// <summary>
        /// Called once from the constructor, before Olf is set, so it must not touch the database.
        /// </summary>
        private void DisplayFilter()
        {
            // Text box
            TextBoxFilter.Text = "";
            // Combo box
            ComboBoxLimit.Items.Clear();
            // Items are strings; DisplayInventory parses the combo box text, not the index.
            ComboBoxLimit.Items.Add("5");
            ComboBoxLimit.Items.Add("10");
            ComboBoxLimit.Items.Add("25");
            ComboBoxLimit.Items.Add("50");
            ComboBoxLimit.Items.Add("100");
            ComboBoxLimit.Items.Add("250");
            ComboBoxLimit.Items.Add("500");
            ComboBoxLimit.Items.Add("1000");
            ComboBoxLimit.Items.Add("2500");
            // This entry is not a number; DisplayInventory treats the resulting negative limit as
            // no limit.
            ComboBoxLimit.Items.Add("Alla");
            // Index 2 selects "25" as the starting limit.
            ComboBoxLimit.SelectedIndex = 2;
        }

        /// <summary>
        /// The data context is disposed as soon as the title is updated.
        /// </summary>
        private void DisplayUser()
        {
            // Using
            using (MeldabexDataContext DataContext = new MeldabexDataContext(CCommon.Instance.BuildDataContextConnectionString(Olf.ConnectionString)))
                DisplayUser(DataContext);
        }

        /// <summary>
        /// Appends the user's name to the window title; if no user has the id, the title is left
        /// unchanged.
        /// </summary>
        private void DisplayUser(MeldabexDataContext DataContext)
        {
            // Get user first and last name
            var User = (from U in DataContext.Users
                        where U.tfId == UserId
                        select new
                        {
                            // Only the two name columns are read from the database.
                            tfFNamn = U.tfFNamn,
                            tfENamn = U.tfENamn
                        }).FirstOrDefault();
            // Check user
            if (User == null)
                return;

            // Display user
            Text += " - " + (User.tfFNamn ?? "") + " " + (User.tfENamn ?? "").Trim();
        }

        /// <summary>
        /// Opens its own data context for each search, so every search sees current data.
        /// </summary>
        private void DisplayInventory()
        {
            // Using
            using (MeldabexDataContext DataContext = new MeldabexDataContext(CCommon.Instance.BuildDataContextConnectionString(Olf.ConnectionString)))
                DisplayInventory(DataContext);
        }

        /// <summary>
        /// Lists the company's active articles, freight articles left out, whose number, name or
        /// bar code holds the filter, at most as many as the limit ("Alla" lists them all). The new
        /// count starts at the stock, so only the counts the user changes are recorded.
        /// </summary>
        private void DisplayInventory(MeldabexDataContext DataContext)
        {
            // Create variables
            string Filter = TextBoxFilter.Text.Trim();
            // If StringToInt does not read the text as a number it returns the fallback -1, which
            // disables the limit below.
            int Limit = CConverter.Instance.StringToInt(ComboBoxLimit.Text, -1);

            // Get articles
            var Query = from A in DataContext.Articles
                        where A.tfFtgID == Olf.CompanyId && !A.tfInaktiverad && A.tfArtTyp != (byte)EArticleType.FreightArticle
                        where Filter == "" || A.tfID.Contains(Filter) || A.tfBenamning.Contains(Filter) || A.tfStreckKod.Contains(Filter)
                        orderby A.tfID
                        select new
                        {
                            // Only number and name are read; stock comes from Olf per article.
                            tfID = A.tfID,
                            tfBenamning = A.tfBenamning
                        };
            // One article more than the limit is read, to tell whether more exist than are shown.
            var Articles = (Limit >= 0 ? Query.Take(Limit + 1) : Query).ToList();

            // Fill grid
            DataGridViewInventory.Rows.Clear();
            // Example: limit 25 reads up to 26 articles; if 26 come back the warning shows and
            // only 25 rows are added, while 25 or fewer hides it.
            LabelWarning.Visible = (Limit >= 0 && Articles.Count > Limit);

            // With no limit, Take of the full count keeps every article read.
            foreach (var Article in Articles.Take(Limit >= 0 ? Limit : Articles.Count))
            {
                // Filled by GetCurrentArticleAmount through ref; a failure throws and stops the
                // loop, leaving the rows added so far in the grid.
                double Amount = 0.0;

                // Get stock
                if (!Olf.GetCurrentArticleAmount(Article.tfID, ref Amount))
                    // Exception
                    throw new Exception("Kunde inte hämta lagersaldo för artikel nr \"" + Article.tfID + "\"!");

                // Add row
                DataGridViewInventory.Rows.Add(Article.tfID, Article.tfBenamning ?? "", BuildAmount(Amount), BuildAmount(Amount), "");
            }
        }

        /// <summary>
        /// Rows are written one by one in grid order, and all of them use the date and time from
        /// the picker and time box.
        /// </summary>
        private void UpdateInventory()
        {
            // Loop rows
            foreach (DataGridViewRow Row in DataGridViewInventory.Rows)
            {
                // Check if new row
                if (Row.IsNewRow)
                    continue;

                // Create variables
                string DateTime = SelectedDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                // An empty note becomes "".
                string Reason = GetString(GetTextBoxCell(Row, EIndex.Reason).Value) ?? "";
                string ArticleNr = GetString(GetTextBoxCell(Row, EIndex.ArticleNr).Value) ?? "";
                // An empty or unreadable new count becomes 0.
                double Amount = GetDouble(GetTextBoxCell(Row, EIndex.Amount).Value) ?? 0;
                // The stock column was filled by BuildAmount with the same format as the new
                // count, so an unedited row parses to equal values and is skipped.
                double PreviousAmount = GetDouble(GetTextBoxCell(Row, EIndex.PreviousAmount).Value) ?? 0;
                // Example: a new count of -3 is stored as 0, then 3 is subtracted as an inventory
                // movement; a count of 7 is stored as 7 and nothing is subtracted.
                double NegativeAmount = Math.Max(-Amount, 0);

                // Check update required
                if (Amount != PreviousAmount)
                {
                    // Update amount
                    if (!Olf.UpdateInventory(DateTime, UserId, -1,
                                             Reason,
                                             ArticleNr,
                                             Math.Max(Amount, 0),
                                             0))
                        // Exception
                        throw new Exception("Kunde inte inventera artikel nr \"" + ArticleNr + "\"!");
                    // Check if subtract inventory required
                    if (NegativeAmount > 0)
                        // Subtract from inventory
                        Olf.SubtractFromInventory(DateTime, UserId, -1,
                                                     Reason,
                                                     ArticleNr,
                                                     NegativeAmount,
                                                     EType.Inventory,
                                                     EReserveType.None);
                }
            }
        }

        /// <summary>
        /// Every grid row is printed with its new count, changed or not.
        /// </summary>
        private void PrintInventory()
        {
            // Create variables
            var Inventory = new Operations.Olf.Printer.CInventory();

            // Loop rows
            foreach (DataGridViewRow Row in DataGridViewInventory.Rows)
            {
                // Create variables
                string ArticleNr = GetString(GetTextBoxCell(Row, EIndex.ArticleNr).Value) ?? "";
                // A missing name prints as "".
                string ArticleName = GetString(GetTextBoxCell(Row, EIndex.ArticleName).Value) ?? "";
                // The new count is printed, not the stock column.
                double Amount = GetDouble(GetTextBoxCell(Row, EIndex.Amount).Value) ?? 0;
                // Passed as zero to every printed row.
                decimal Blank = 0.0M;

                // Add to inventory
                Inventory.Rows.Add(new CInventoryRow(ArticleNr,
                                                     ArticleName,
                                                     Amount,
                                                     Blank));
            }

            // Check print preview
            if (Olf.Operator.PrintPreview)
                // Print inventory preview
                Inventory.PrintPreview();
            else
                // Print inventory
                Inventory.Print();
        }

        /// <summary>
        /// Only the new count column changes; stock and note stay as they are.
        /// </summary>
        private void NullifyInventory()
        {
            // Loop rows
            foreach (DataGridViewRow Row in DataGridViewInventory.Rows)
            {
                // Check if new row
                if (Row.IsNewRow)
                    continue;

                // Get amount cell
                DataGridViewTextBoxCell Cell = GetTextBoxCell(Row, EIndex.Amount);
                // Check cell
                if (Cell == null)
                    continue;

                // Nullify amount
                Cell.Value = BuildAmount(0);
            }
        }

        /// <summary>
        /// Both count columns use this format, which the equality check in UpdateInventory relies
        /// on.
        /// </summary>
        private string BuildAmount(double Amount)
        {
            // Return amount
            return Amount.ToString(CConstants.NumberFormat);
        }

        private string GetString(object Object)
        {
            // Simplify
            return CConverter.Instance.ObjectToString(Object);
        }

        /// <summary>
        /// Cells filled by Rows.Add or by typing hold strings, so the string branch is the common
        /// one; boxed numbers are widened to double, and anything else, including null for an empty
        /// cell, gives null.
        /// </summary>
        private double? GetDouble(object Object)
        {
            // Check object
            if (Object is Int16)
                return (Int16)Object;
            else if (Object is Int32)
                return (Int32)Object;
            else if (Object is Int64)
                return (Int64)Object;
            else if (Object is Single)
                return (Single)Object;
            else if (Object is Double)
                return (Double)Object;
            else if (Object is Decimal)
                return (Double)(Decimal)Object;
            else if (Object is String)
                return CConverter.Instance.StringToDouble((String)Object);
            else
                return null;
        }

        /// <summary>
        /// Looks up columns by EIndex position, not by name.
        /// </summary>
        private DataGridViewColumn GetColumn(EIndex Index)
        {
            // Simplify
            return DataGridViewInventory.Columns[(Int32)Index];
        }

        /// <summary>
        /// Yields null for a column that is not a text box column.
        /// </summary>
        private DataGridViewTextBoxColumn GetTextBoxColumn(EIndex Index)
        {
            // Simplify
            return GetColumn(Index) as DataGridViewTextBoxColumn;
        }

        /// <summary>
        /// Looks up cells by EIndex position.
        /// </summary>
        private DataGridViewCell GetCell(DataGridViewRow Row, EIndex Index)
        {
            // Simplify
            return Row.Cells[(Int32)Index];
        }

        /// <summary>
        /// Yields null for a cell that is not a text box cell; only NullifyInventory checks for
        /// that.
        /// </summary>
        private DataGridViewTextBoxCell GetTextBoxCell(DataGridViewRow Row, EIndex Index)
        {
            // Simplify
            return GetCell(Row, Index) as DataGridViewTextBoxCell;
        }

        #endregion

        // Private properties
        #region

        private DateTime SelectedDateTime
        {
            // Combines the date of the picker with the time typed in the masked box.
            get
            {
                // Resolve date time
                DateTime Date = DateTimePickerDate.Value;
                // A time the converter cannot read falls back to midnight.
                TimeSpan Time = CConverter.Instance.StringToTimeSpan(MaskedTextBoxTime.Text, new TimeSpan(0, 0, 0));

                // Return date time
                return (Date - Date.TimeOfDay + Time);
            }
            // The picker receives the full value, but the getter drops its time part and uses the
            // box instead.
            set
            {
                // Set values
                DateTimePickerDate.Value = value;
                // Seconds are dropped: setting 10:15:42 makes the getter return 10:15:00 of the
                // same day.
                MaskedTextBoxTime.Text = value.ToString("HH:mm");
            }
        }

        #endregion
    }
}
