/*
 * A modal dialog that matches one received payment total against the company's open invoices and
 * books the match as a new payment journal. ShowDialog stores the operator and connection strings
 * and then loads the default accounts, the account list and the invoice list, in that order. Each
 * list item's Tag holds a CInvoice. Checking an item adds its AcquiredAmount to the running
 * AcquiredAmount field, and unchecking subtracts it. Save is enabled only when the typed total
 * equals that sum. Saving checks the input again and writes the journal, the order, its rows and
 * the invoice updates inside one transaction.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using GarveVik.Common;
using GarveVik.Controls;
using GarveVik.Data;
using GarveVik.Operations.BgMax.Matcher;
using GarveVik.Forms;
using BELRATIA.Exceptions;
using CConverter = BELRATIA.Common.CConverter;
using EInvoiceStatus = GarveVik.Common.CCommon.EInvoiceStatus;

namespace GarveVik.Forms
{
    internal partial class CBgMaxMatcher : Form
    {
        /// <summary>
        /// The values follow the column order set in InitializeComponent and the sub-item order
        /// built in LoadInvoices. They index SubItems and also come from casting the ColumnClick
        /// column number, so all three must be changed together.
        /// </summary>
        private enum EColumnIndex : int
        {
            Nr = 0,
            CurrentAmount,
            Amount,
            PaidAmount,
            RemainingAmount,
            Status,
            CustomerNr,
            Customer,
            FallDate
        }
        /// <summary>
        /// Set just before OnListViewInvoicesItemActivate re-checks an item after the invoice
        /// dialog. The ItemChecked that follows then skips Invoice.Reset, keeps what the dialog
        /// produced, and clears the flag.
        /// </summary>
        private bool DenyReset = false;
        /// <summary>
        /// Set by a left double press in the list and used up by the next ItemCheck. This stops the
        /// double click that activates an item from also flipping its check box.
        /// </summary>
        private bool IsDoubleClick = false;

        /// <summary>
        /// Collects the journal number of each successful save. It is cleared at the start of every
        /// ShowDialog.
        /// </summary>
        private HashSet<int> _AddedJournals;


        public HashSet<int> AddedJournals
        {
            get { return _AddedJournals; }
        }


        /// <summary>
        /// An unparsable total counts as 0, and a zero total never matches. With a zero total,
        /// Enter in the invoice box therefore looks up an invoice instead of saving, whatever
        /// AllowBgMaxZeroSum says.
        /// </summary>
        bool AmountIsMatching
        {
            get
            {
                decimal TotalAmount = CCommon.Instance.GetMoney(TextBoxTotalAmount.Text, (decimal)0.0);

                if (TotalAmount == (decimal)0.0)
                    return false;
                else
                    return TotalAmount == AcquiredAmount;
            }
        }

        CAccount SelectedAccount
        {
            get { return ComboBoxAccount.SelectedItem as CAccount; }
        }

        /// <summary>
        /// The designer creates the plain picker hidden, so the custom picker normally supplies the
        /// date. If neither picker is visible, the current time is used.
        /// </summary>
        System.DateTime SelectedPayDate
        {
            get
            {
                if (DateTimePickerPayDate.Visible)
                    return (DateTimePickerPayDate.Value);
                else if (DateTimePickerPayDate2.Visible)
                    return (DateTimePickerPayDate2.Value);

                return (System.DateTime.Now);
            }
        }


        public COperator Operator { get; private set; }
        public string ConnectionString { get; private set; }
        public string DataContextConnectionString { get; private set; }


        public CBgMaxMatcher()
        {
            this.InitializeComponent();

            _AddedJournals = new HashSet<int>();
        }


        #region Context methods...

        /// <summary>
        /// The order of these calls matters. PopulateAccounts reads DefaultInAccountNr, which
        /// LoadAccounts sets. LoadInvoices sets AcquiredAmount to zero before UpdateAcquiredAmount
        /// shows it and sets the Save button.
        /// </summary>
        public DialogResult ShowDialog(COperator Operator, string ConnectionString)
        {
            this.Operator = Operator;
            this.ConnectionString = ConnectionString;
            this.DataContextConnectionString = CCommon.Instance.BuildDataContextConnectionString(ConnectionString);

            _AddedJournals.Clear();

            this.Prepare();
            this.LoadAccounts();
            this.PopulateAccounts();
            this.LoadInvoices();
            this.UpdateAcquiredAmount();

            return (base.ShowDialog());
        }

        /// <summary>
        /// Opens the account picker and does nothing if it is cancelled. A chosen number already in
        /// the combo box selects that entry. Any other number is appended as a new entry and
        /// selected.
        /// </summary>
        void OnButtonAccountClick()
        {
            int AccountNr;
            string AccountName;
            using (GarveVik.Forms.CAccounts Accounts = new CAccounts())
            {
                if (Accounts.ShowDialog(this.Operator, this.ConnectionString) != System.Windows.Forms.DialogResult.OK)
                    return;

                AccountNr = Accounts.SelectedAccountNr;
                AccountName = Accounts.SelectedAccountName;
            }

            for (int i = 0; i < ComboBoxAccount.Items.Count; ++i)
            {
                CAccount Account = ComboBoxAccount.Items[i] as CAccount;

                if (Account.Nr == AccountNr)
                {
                    ComboBoxAccount.SelectedIndex = i;

                    return;
                }
            }

            ComboBoxAccount.Items.Add(new CAccount(AccountNr, AccountName));

            ComboBoxAccount.SelectedIndex = ComboBoxAccount.Items.Count - 1;
        }

        /// <summary>
        /// When SaveInvoices throws a validation CSilentException, the click wrapper displays it.
        /// Setting DialogResult and closing are then skipped, so the form stays open with its
        /// input.
        /// </summary>
        void OnButtonSaveClick()
        {
            if (BELRATIA.Common.CMessage.Instance.DisplayYesNo("Detta kommer att skapa en inbetalningsjournal!\nFortsätt?") != System.Windows.Forms.DialogResult.Yes)
                return;

            this.SaveInvoices();

            DialogResult = System.Windows.Forms.DialogResult.OK;

            this.Close();
        }

        void OnButtonCancelClick()
        {
            this.Close();
        }

        /// <summary>
        /// Enter moves focus to whichever date picker is visible, and Space opens or closes the
        /// drop-down. SuppressKeyPress keeps either key from reaching the combo box's own handling.
        /// </summary>
        void OnComboBoxAccountKeyDown(KeyEventArgs EventArgument)
        {
            switch (EventArgument.KeyCode)
            {
                case Keys.Return:
                    if (DateTimePickerPayDate.Visible)
                        DateTimePickerPayDate.Focus();
                    else if (DateTimePickerPayDate2.Visible)
                        DateTimePickerPayDate2.Focus();

                    EventArgument.SuppressKeyPress = true;
                    EventArgument.Handled = true;

                    break;
                case Keys.Space:
                    ComboBoxAccount.DroppedDown = !ComboBoxAccount.DroppedDown;

                    EventArgument.SuppressKeyPress = true;
                    EventArgument.Handled = true;

                    break;
            }
        }

        /// <summary>
        /// This handler, together with the pay date, total and note handlers, makes Enter walk the
        /// fields in order: account, pay date, total, note, invoice number.
        /// </summary>
        void OnDateTimePickerPayDateKeyDown(KeyEventArgs EventArgument)
        {
            switch (EventArgument.KeyCode)
            {
                case Keys.Return:
                    TextBoxTotalAmount.Focus();
                    TextBoxTotalAmount.SelectAll();

                    EventArgument.SuppressKeyPress = true;
                    EventArgument.Handled = true;

                    break;
            }
        }

        /// <summary>
        /// The custom picker raises its own event, which carries no key arguments, so there is
        /// nothing to suppress here.
        /// </summary>
        void OnDateTimePickerPayDate2OnEnterPressed()
        {
            TextBoxTotalAmount.Focus();
            TextBoxTotalAmount.SelectAll();
        }

        void OnTextBoxTotalAmountKeyDown(KeyEventArgs EventArgument)
        {
            switch (EventArgument.KeyCode)
            {
                case Keys.Return:
                    TextBoxNote.Focus();
                    TextBoxNote.SelectAll();

                    EventArgument.SuppressKeyPress = true;
                    EventArgument.Handled = true;

                    break;
            }
        }

        void OnTextBoxNoteKeyDown(KeyEventArgs EventArgument)
        {
            switch (EventArgument.KeyCode)
            {
                case Keys.Return:
                    TextBoxInvoice.Focus();
                    TextBoxInvoice.SelectAll();

                    EventArgument.SuppressKeyPress = true;
                    EventArgument.Handled = true;

                    break;
            }
        }

        /// <summary>
        /// The key is marked handled before any work is done, because ActivateInvoice may throw.
        /// Text that is not a number parses to -1, and ActivateInvoice rejects -1 as an invalid
        /// invoice number.
        /// </summary>
        void OnTextBoxInvoiceKeyDown(KeyEventArgs EventArgument)
        {
            switch (EventArgument.KeyCode)
            {
                case Keys.Return:
                    EventArgument.SuppressKeyPress = true;
                    EventArgument.Handled = true;

                    if (AmountIsMatching)
                        this.OnButtonSaveClick();
                    else
                    {
                        int Nr = CConverter.Instance.StringToInt(TextBoxInvoice.Text, -1);

                        ActivateInvoice(Nr);
                    }

                    break;
            }
        }

        /// <summary>
        /// Resolves text typed freely into the combo box when focus leaves it. Text that is not a
        /// number, or a number unknown to the company's account plan, falls back to the first
        /// entry. A number already listed selects that entry; otherwise the account is appended.
        /// For example, typing 4711 when that account exists in the plan but not in the list adds
        /// "4711 - &lt;description&gt;". GetAccount does not apply the payment-account and
        /// visibility filters used by PopulateAccounts.
        /// </summary>
        void OnComboBoxAccountLeave()
        {
            CAccount Account = ComboBoxAccount.SelectedItem as CAccount;
            if (Account != null)
                return;

            int AccountNr = CConverter.Instance.StringToInt(ComboBoxAccount.Text.Trim(), -1);
            if (AccountNr == -1)
            {
                ComboBoxAccount.SelectedIndex = 0;

                return;
            }

            for (int i = 0; i < ComboBoxAccount.Items.Count; ++i)
            {
                CAccount ListedAccount = ComboBoxAccount.Items[i] as CAccount;

                if (ListedAccount.Nr == AccountNr)
                {
                    ComboBoxAccount.SelectedIndex = i;

                    return;
                }
            }

            Account = GetAccount(AccountNr);
            if (Account == null)
            {
                ComboBoxAccount.SelectedIndex = 0;

                return;
            }

            ComboBoxAccount.Items.Add(Account);

            ComboBoxAccount.SelectedIndex = ComboBoxAccount.Items.Count - 1;
        }

        /// <summary>
        /// Parses the total and formats it back, so unparsable text becomes a formatted zero. The
        /// Save button state is then rechecked against the new value.
        /// </summary>
        void OnTextBoxTotalAmountLeave()
        {
            TextBoxTotalAmount.Text = CCommon.Instance.BuildMoney(CCommon.Instance.GetMoney(TextBoxTotalAmount.Text, (decimal) 0.0));

            UpdateSaveButtonStatus();
        }

        /// <summary>
        /// Opens the invoice dialog for the selected item, with the selected account as its
        /// default. MultiSelect is off, so at most one item is selected. Cancelling the dialog
        /// changes nothing.
        /// </summary>
        void OnListViewInvoicesItemActivate()
        {
            ListViewItem Item = (ListViewInvoices.SelectedItems.Count > 0 ? ListViewInvoices.SelectedItems[0] : null);
            if (Item == null)
                return;

            CInvoice Invoice = Item.Tag as CInvoice;
            if (Invoice == null)
                return;

            using (CBgMaxInvoice BgMaxInvoice = new CBgMaxInvoice())
            {
                CAccount Account = SelectedAccount;
                BgMaxInvoice.AccountNr = (Account != null ? Account.Nr : -1);
                BgMaxInvoice.AccountName = (Account != null ? Account.Name : "");

                if (BgMaxInvoice.ShowDialog(Invoice, Operator, ConnectionString) != DialogResult.OK)
                    return;
            }

            // For an item that was already checked, setting false then true runs the uncheck
            // branch, which subtracts the old amount, and then the check branch, which adds the
            // new AcquiredAmount. For an unchecked item only the second assignment raises an
            // event. DenyReset keeps that check branch from overwriting the dialog's result with
            // Reset.
            DenyReset = true;
            Item.Checked = false;
            Item.Checked = true;

            UpdateInvoiceAmount(Item, Invoice);
            UpdateAcquiredAmount();
            // Clears the typed number when the invoice box has focus, ready for the next entry.
            if (TextBoxInvoice.Focused)
                TextBoxInvoice.Text = "";
        }

        /// <summary>
        /// ItemCheck runs before the state changes, and setting NewValue to CurrentValue cancels
        /// the change. Two cases are vetoed. One is the check flip caused by a double click. The
        /// other is a selected account numbered -1, such as the "(välj konto)" placeholder used
        /// when no default in-account exists. A free-text combo value with no selected item does
        /// not block checking.
        /// </summary>
        void OnListViewInvoicesItemCheck(ItemCheckEventArgs EventArgument)
        {
            if (IsDoubleClick)
            {
                EventArgument.NewValue = EventArgument.CurrentValue;
                IsDoubleClick = false;
                return;
            }

            CAccount Account = SelectedAccount;
            if (Account != null && Account.Nr == -1)
                EventArgument.NewValue = EventArgument.CurrentValue;
        }

        /// <summary>
        /// The Checked state is compared with Invoice.AmountAdded, so the running sum changes only
        /// when the two differ. On uncheck, the code subtracts the AddedAmount stored when the item
        /// was checked, not the current AcquiredAmount. This keeps the sum right if AcquiredAmount
        /// changed in between. For example, checking an invoice of 250 adds 250. Editing it to 200
        /// and re-checking subtracts 250 and adds 200.
        /// </summary>
        void OnListViewInvoicesItemChecked(ItemCheckedEventArgs EventArgument)
        {
            ListViewItem Item = EventArgument.Item;
            if (Item == null)
                return;

            CInvoice Invoice = Item.Tag as CInvoice;
            if (Invoice == null)
                return;

            if (EventArgument.Item.Checked != Invoice.AmountAdded)
            {
                if (EventArgument.Item.Checked)
                {
                    if (DenyReset)
                        DenyReset = false;
                    else
                    {
                        CAccount Account = SelectedAccount;
                        Invoice.Reset(Account != null ? Account.Nr : -1, Account != null ? Account.Name : "");
                    }

                    Invoice.AddedAmount = Invoice.AcquiredAmount;
                    AcquiredAmount += Invoice.AddedAmount;
                    Invoice.AmountAdded = true;
                }
                else
                {
                    AcquiredAmount -= Invoice.AddedAmount;
                    Invoice.AmountAdded = false;
                    // A null invoice makes UpdateInvoiceAmount show 0 in the amount column.
                    Invoice = null;
                }

                UpdateInvoiceAmount(Item, Invoice);
                UpdateAcquiredAmount();
            }
        }

        /// <summary>
        /// Every left press sets the flag, so a single click clears a stale double-click state.
        /// Other buttons leave it unchanged.
        /// </summary>
        void OnListViewInvoicesMouseDown(MouseEventArgs EventArgument)
        {
            switch (EventArgument.Button)
            {
                case MouseButtons.Left:
                    IsDoubleClick = (EventArgument.Clicks >= 2);

                    break;
            }
        }

        /// <summary>
        /// Clicking the current sort column reverses the order. Clicking another column, or the
        /// first click of all, sorts ascending. The header icon is updated to match the sorter's
        /// order.
        /// </summary>
        void OnListViewInvoicesColumnClick(ColumnClickEventArgs EventArgument)
        {
            EColumnIndex ColumnIndex = (EColumnIndex) EventArgument.Column;

            CColumnSorter ColumnSorter = ListViewInvoices.ListViewItemSorter as CColumnSorter;
            if (ColumnSorter != null)
                ColumnSorter.Change(ColumnIndex);
            else
                ListViewInvoices.ListViewItemSorter = ColumnSorter = new CColumnSorter(ColumnIndex);
            ListViewInvoices.Sort();

            CListViewHelper.Instance.SetSortOrderIcon(ListViewInvoices, (int) ColumnIndex, ColumnSorter.SortOrder);
        }

        #endregion

        #region Data methods...

        /// <summary>
        /// ToString controls how entries appear in the combo box. For example, (1930, "Bank") shows
        /// as "1930 - Bank", while an entry numbered -1 shows only its name.
        /// </summary>
        private class CAccount
        {
            public int Nr { get; private set; }
            public string Name { get; private set; }

            public CAccount(int Nr, string Name)
            {
                this.Nr = Nr;
                this.Name = Name;
            }

            public override string ToString()
            {
                return (Nr != -1 ? Nr + " - " : "") + Name;
            }
        }

        private class CColumnSorter : System.Collections.IComparer
        {
            EColumnIndex _ColumnIndex;

            /// <summary>
            /// This Descending default never takes effect, because the constructor forces a new
            /// column and so sets Ascending.
            /// </summary>
            System.Windows.Forms.SortOrder _SortOrder = System.Windows.Forms.SortOrder.Descending;
            public System.Windows.Forms.SortOrder SortOrder
            {
                get { return (_SortOrder); }
            }

            public CColumnSorter(EColumnIndex ColumnIndex)
            {
                Change(ColumnIndex, true);
            }

            public void Change(EColumnIndex ColumnIndex)
            {
                Change(ColumnIndex, false);
            }

            /// <summary>
            /// Both a forced call and a change of column start ascending. Only a repeat of the same
            /// column flips the current order.
            /// </summary>
            void Change(EColumnIndex ColumnIndex, bool ForceNew)
            {
                bool New = ForceNew || !(ColumnIndex == _ColumnIndex);

                _ColumnIndex = ColumnIndex;
                _SortOrder = (New ? SortOrder.Ascending : (_SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending));
            }

            /// <summary>
            /// Sorting is by the text of the chosen sub-item. Nr is compared as an integer, and the
            /// four money columns as decimals after spaces are removed. Text that fails to parse
            /// counts as 0. The remaining columns compare as strings, and the yyyy-MM-dd due date
            /// therefore sorts in date order.
            /// </summary>
            public int Compare(object Object1, object Object2)
            {
                ListViewItem Item1 = Object1 as ListViewItem;
                ListViewItem Item2 = Object2 as ListViewItem;

                string String1 = Item1.SubItems[(int)_ColumnIndex].Text;
                string String2 = Item2.SubItems[(int)_ColumnIndex].Text;

                int Sign = (_SortOrder == System.Windows.Forms.SortOrder.Descending ? -1 : 1);

                switch (_ColumnIndex)
				{
                    case EColumnIndex.Nr:
                        return (Sign * CConverter.Instance.StringToInt(String1, 0).CompareTo(CConverter.Instance.StringToInt(String2, 0)));
                    case EColumnIndex.CurrentAmount:
                    case EColumnIndex.Amount:
                    case EColumnIndex.PaidAmount:
                    case EColumnIndex.RemainingAmount:
                        return (Sign * CConverter.Instance.StringToDecimal(String1.Replace(" ", ""), 0).CompareTo(CConverter.Instance.StringToDecimal(String2.Replace(" ", ""), 0)));
                    default:
                        return (Sign * String1.CompareTo(String2));
				}
            }
        }

        /// <summary>
        /// Each data method like this one opens a short-lived data context and passes it to its
        /// overload, which does the work.
        /// </summary>
        void LoadInvoices()
        {
            using (MeldabexDataContext DataContext = new MeldabexDataContext(this.DataContextConnectionString))
            {
                this.LoadInvoices(DataContext);
            }
        }

        /// <summary>
        /// EndUpdate sits in finally, so the list redraws even if the query throws. The running sum
        /// is reset because every new item starts unchecked. The query selects the company's
        /// invoices that are not fully paid and whose status is not -1, ordered by due date and
        /// then number. Because of the inner join, an invoice with no matching status row is left
        /// out.
        /// </summary>
        void LoadInvoices(MeldabexDataContext DataContext)
        {
            try
            {
                ListViewInvoices.BeginUpdate();

                AcquiredAmount = (decimal) 0.0;

                var Invoices = from Invoice in DataContext.Invoices
                               join InvoiceStatus in DataContext.InvoiceStatus on Invoice.tfFakturastatus equals InvoiceStatus.tfFakturastatusId
                               where Invoice.tfFtgID == this.Operator.CompanyId && Invoice.tfSlutbetald == false && Invoice.tfFakturastatus != -1
                               orderby Invoice.tfFörfallodatum, Invoice.tfFakturaNr
                               select new
                               {
                                   tfFakturaNr = Invoice.tfFakturaNr,
                                   tfSummainkl = Invoice.tfSummainkl,
                                   tfÖresutjämning = Invoice.tfÖresutjämning,
                                   tfBetalt = Invoice.tfBetalt,
                                   tfFakturastatusnamn = InvoiceStatus.tfFakturastatusnamn,
                                   tfKundId = Invoice.tfKundId,
                                   tfKundnamn = Invoice.tfKundnamn,
                                   tfFörfallodatum = Invoice.tfFörfallodatum
                               };

                foreach (var Invoice in Invoices)
                {
                    // The first amount column starts at zero and is filled by UpdateInvoiceAmount
                    // when the item is checked. The remaining amount is the total plus rounding,
                    // minus what has been paid. For example, 1000 + 0.40 - 300 gives 700.40, which
                    // is passed to the CInvoice kept in the item's Tag.
                    decimal OriginalAmount = 0.0M;
                    decimal Amount = (Invoice.tfSummainkl ?? 0.0M) + (Invoice.tfÖresutjämning ?? 0.0M);
                    decimal PaidAmount = Invoice.tfBetalt ?? 0.0M;
                    decimal RemainingAmount = (Amount - PaidAmount);

                    ListViewItem Item = new ListViewItem(Invoice.tfFakturaNr.ToString());
                    ListViewItem.ListViewSubItem OriginalAmountItem = Item.SubItems.Add(CCommon.Instance.BuildMoney(OriginalAmount));
                    ListViewItem.ListViewSubItem AmountItem = Item.SubItems.Add(CCommon.Instance.BuildMoney(Amount));
                    ListViewItem.ListViewSubItem PaidAmountItem = Item.SubItems.Add(CCommon.Instance.BuildMoney(PaidAmount));
                    ListViewItem.ListViewSubItem RemainingAmountItem = Item.SubItems.Add(CCommon.Instance.BuildMoney(RemainingAmount));
                    Item.SubItems.Add(Invoice.tfFakturastatusnamn ?? "");
                    Item.SubItems.Add(Invoice.tfKundId ?? "");
                    Item.SubItems.Add(Invoice.tfKundnamn ?? "");
                    Item.SubItems.Add(Invoice.tfFörfallodatum.HasValue ? Invoice.tfFörfallodatum.Value.ToString("yyyy-MM-dd") : "");
                    // Sub-item colours apply only when this is false, which the per-amount
                    // colouring below needs.
                    Item.UseItemStyleForSubItems = false;

                    Item.Tag = new CInvoice(Invoice.tfFakturaNr, RemainingAmount);

                    OriginalAmountItem.ForeColor = GetMoneyColor(OriginalAmount);
                    AmountItem.ForeColor = GetMoneyColor(Amount);
                    PaidAmountItem.ForeColor = GetMoneyColor(PaidAmount);
                    RemainingAmountItem.ForeColor = GetMoneyColor(RemainingAmount);

                    ListViewInvoices.Items.Add(Item);
                }
            }
            finally
            {
                ListViewInvoices.EndUpdate();
            }
        }

        void SaveInvoices()
        {
            using (MeldabexDataContext DataContext = new MeldabexDataContext(this.DataContextConnectionString))
            {
                this.SaveInvoices(DataContext);
            }
        }

        /// <summary>
        /// The checks run in this order: at least one checked invoice; each with at least one
        /// payment row; an account that is not -1, where no selection also counts as -1; a non-zero
        /// total unless AllowBgMaxZeroSum is set; and a total equal to the sum of the checked
        /// invoices' AcquiredAmount. Each failure throws a CSilentException before anything is
        /// written.
        /// </summary>
        void SaveInvoices(MeldabexDataContext DataContext)
        {
            List<CInvoice> Invoices = ListViewInvoices.Items.Cast<ListViewItem>().Where((Item) => Item.Checked).Select((Item) => Item.Tag as CInvoice).ToList(); 
            if (Invoices.Count < 1)
                throw new CSilentException("Ni måste välja minst en faktura!");

            foreach (CInvoice Invoice in Invoices)
            {
                if(Invoice.Payments.Count < 1)
                    throw new CSilentException("Faktura nr " + Invoice.Id + " saknar betalningsrader!");
            }

            CAccount Account = SelectedAccount;
            int AccountNr = (Account != null ? Account.Nr : -1);
            if (AccountNr == -1)
                throw new CSilentException("Ni måste välja ett betalsättkonto!");

            decimal ReceivedTotalAmount = CCommon.Instance.GetMoney(TextBoxTotalAmount.Text, (decimal) 0.0);
            if(!CConstants.AllowBgMaxZeroSum && ReceivedTotalAmount == (decimal) 0.0)
                throw new CSilentException("Ni måste ange ett totalbelopp!");

            // This recomputes the sum from the invoices themselves rather than trusting the
            // running AcquiredAmount field.
            decimal CalculatedTotalAmount = Invoices.Aggregate((decimal) 0.0, (Sum, Invoice) => Sum + Invoice.AcquiredAmount);
            if (CalculatedTotalAmount != ReceivedTotalAmount)
                throw new CSilentException("Totalbeloppet stämmer inte med fakturabeloppen!");

            int CompanyId = this.Operator.CompanyId;
            DateTime PayDate = this.SelectedPayDate;

            // All inserts and invoice updates belong to one transaction. An exception before
            // Complete leaves the scope uncompleted, and disposing it rolls everything back.
            using (System.Transactions.TransactionScope TransactionScope = new System.Transactions.TransactionScope())
            {
                // The next numbers are the company's current maximum plus one, or 101 when there
                // are none yet. For example, a maximum journal number of 245 gives 246.
                int JournalNr = (DataContext.PaymentJournals.Where(Journal => Journal.tfFtgID == CompanyId).Select(Journal => Journal.tfInbetalningsjournalnr as int?).Max() ?? 100) + 1;
                int PaymentOrderId = (DataContext.PaymentOrders.Where(Order => Order.tfFtgID == CompanyId).Select(Order => Order.tfInbetalningsId as int?).Max() ?? 100) + 1;

                PaymentJournal PaymentJournal = new PaymentJournal();
                PaymentJournal.tfFtgID = CompanyId;
                PaymentJournal.tfInbetalningsjournalnr = JournalNr;
                PaymentJournal.tfInbetalningsjournaldatum = PayDate;
                DataContext.PaymentJournals.InsertOnSubmit(PaymentJournal);
                // The journal is submitted before the order that refers to its number.
                DataContext.SubmitChanges();

                PaymentOrder PaymentOrder = new PaymentOrder();
                PaymentOrder.tfFtgID = CompanyId;
                PaymentOrder.tfInbetalningsId = PaymentOrderId;
                PaymentOrder.tfInbetalningsjournalnr = JournalNr;
                PaymentOrder.tfBetalsättkonto = AccountNr;
                PaymentOrder.tfInbetalningsdatum = PayDate;
                // The note is trimmed and then cropped to 50 characters.
                PaymentOrder.tfAnteckning = CCommon.Instance.Crop(TextBoxNote.Text.Trim(), 50);
                DataContext.PaymentOrders.InsertOnSubmit(PaymentOrder);
                DataContext.SubmitChanges();

                foreach (CInvoice Invoice in Invoices)
                {
                    PaymentOrderRow PaymentOrderRow = new PaymentOrderRow();
                    PaymentOrderRow.tfFtgID = CompanyId;
                    PaymentOrderRow.tfInbetalningsId = PaymentOrder.tfInbetalningsId;
                    PaymentOrderRow.tfFakturanr = Invoice.Id;
                    PaymentOrderRow.tfAnnanInbetInfo = "";
                    DataContext.PaymentOrderRows.InsertOnSubmit(PaymentOrderRow);
                    // The row is submitted at once, and only then is its tfInbetradId copied into
                    // the account lines below.
                    DataContext.SubmitChanges();

                    PaymentOrderRowAccount PaymentOrderRowAccount = new PaymentOrderRowAccount();
                    PaymentOrderRowAccount.tfInbetradId = PaymentOrderRow.tfInbetradId;
                    // The first line of each row posts the negated AcquiredAmount to the default
                    // out-account. Each payment line then posts its own amount to its own account.
                    PaymentOrderRowAccount.tfBelopp = -Invoice.AcquiredAmount;
                    PaymentOrderRowAccount.tfKontoNr = DefaultOutAccountNr;
                    DataContext.PaymentOrderRowAccounts.InsertOnSubmit(PaymentOrderRowAccount);
                    DataContext.SubmitChanges();

                    foreach (CPayment Payment in Invoice.Payments)
                    {
                        PaymentOrderRowAccount = new PaymentOrderRowAccount();
                        PaymentOrderRowAccount.tfInbetradId = PaymentOrderRow.tfInbetradId;
                        PaymentOrderRowAccount.tfBelopp = Payment.Amount;
                        PaymentOrderRowAccount.tfKontoNr = Payment.AccountNr;
                        DataContext.PaymentOrderRowAccounts.InsertOnSubmit(PaymentOrderRowAccount);
                        DataContext.SubmitChanges();
                    }

                    // If the invoice is not found, the exception abandons the transaction, so
                    // nothing from this save is kept.
                    Data.Invoice ActualInvoice = DataContext.Invoices.Where(Candidate => Candidate.tfFtgID == this.Operator.CompanyId && Candidate.tfFakturaNr == Invoice.Id).FirstOrDefault();
                    if(ActualInvoice == null)
                        throw new CSilentException("Kunde inte hitta faktura nr " + Invoice.Id + "!");

                    ActualInvoice.tfBetaldatum = PayDate;
                    // The amount is added to what has already been paid. The invoice counts as
                    // fully paid once payments reach its total plus rounding. For example, a total
                    // of 1000.40 with 300 already paid plus 700.40 now gives 1000.40, which marks
                    // it Paid.
                    ActualInvoice.tfBetalt = (ActualInvoice.tfBetalt ?? 0.0M) + Invoice.AcquiredAmount;
                    ActualInvoice.tfSlutbetald = (ActualInvoice.tfBetalt >= ((ActualInvoice.tfSummainkl ?? 0.0M) + (ActualInvoice.tfÖresutjämning ?? 0.0M)));
                    ActualInvoice.tfFakturastatus = (short) (ActualInvoice.tfSlutbetald ? EInvoiceStatus.Paid : EInvoiceStatus.Unpaid);
                }

                DataContext.SubmitChanges();

                TransactionScope.Complete();

                // The journal number is recorded only after Complete has been reached.
                this._AddedJournals.Add(PaymentJournal.tfInbetalningsjournalnr);
            }
        }

        void PopulateAccounts()
        {
            using (MeldabexDataContext DataContext = new MeldabexDataContext(this.DataContextConnectionString))
            {
                this.PopulateAccounts(DataContext);
            }
        }

        /// <summary>
        /// Fills the account list: the default in-account first and selected (when the company has
        /// none, an entry with Nr -1 that lets no invoice be checked), then the company's other
        /// visible payment accounts by number.
        /// </summary>
        void PopulateAccounts(MeldabexDataContext DataContext)
        {
            ComboBoxAccount.Items.Clear();
            ComboBoxAccount.Items.Add(new CAccount(DefaultInAccountNr, DefaultInAccountNr != -1 ? DefaultInAccountName : "(välj konto)"));

            var Accounts =
                from AccountPlan in DataContext.AccountPlans
                where AccountPlan.tfFtgID == this.Operator.CompanyId && AccountPlan.tfBetalkonto && AccountPlan.tfVisible && AccountPlan.tfKontoNr != DefaultInAccountNr
                orderby AccountPlan.tfKontoNr
                select new
                {
                    tfKontoNr = AccountPlan.tfKontoNr,
                    tfBeskrivning = AccountPlan.tfBeskrivning
                };

            foreach (var Account in Accounts)
                ComboBoxAccount.Items.Add(new CAccount(Account.tfKontoNr, Account.tfBeskrivning ?? ""));

            ComboBoxAccount.SelectedIndex = 0;
        }

        void LoadAccounts()
        {
            using (MeldabexDataContext DataContext = new MeldabexDataContext(this.DataContextConnectionString))
            {
                this.LoadAccounts(DataContext);
            }
        }

        /// <summary>
        /// Each default is the first account of the company that has the special in or out status,
        /// with its description taken from the account plan. When none is found, the number stays
        /// -1 and the name stays empty.
        /// </summary>
        void LoadAccounts(MeldabexDataContext DataContext)
        {
            var DefaultInAccount = (
                from Account in DataContext.Accounts
                join AccountPlan in DataContext.AccountPlans on new { CompanyId = Account.tfFtgID, AccountNr = Account.tfKontoNr } equals new { CompanyId = AccountPlan.tfFtgID, AccountNr = AccountPlan.tfKontoNr }
                where Account.tfFtgID == this.Operator.CompanyId && Account.tfStatus == CConstants.SpecialAccountIn
                select new
                {
                    tfKontoNr = Account.tfKontoNr,
                    tfBeskrivning = AccountPlan.tfBeskrivning
                }).FirstOrDefault();
            if (DefaultInAccount != null)
            {
                DefaultInAccountNr = DefaultInAccount.tfKontoNr;
                DefaultInAccountName = DefaultInAccount.tfBeskrivning ?? "";
            }


            var DefaultOutAccount = (
                from Account in DataContext.Accounts
                join AccountPlan in DataContext.AccountPlans on new { CompanyId = Account.tfFtgID, AccountNr = Account.tfKontoNr } equals new { CompanyId = AccountPlan.tfFtgID, AccountNr = AccountPlan.tfKontoNr }
                where Account.tfFtgID == this.Operator.CompanyId && Account.tfStatus == CConstants.SpecialAccountOut
                select new
                {
                    tfKontoNr = Account.tfKontoNr,
                    tfBeskrivning = AccountPlan.tfBeskrivning
                }).FirstOrDefault();
            if (DefaultOutAccount != null)
            {
                DefaultOutAccountNr = DefaultOutAccount.tfKontoNr;
                DefaultOutAccountName = DefaultOutAccount.tfBeskrivning ?? "";
            }
        }

        CAccount GetAccount(int AccountNr)
        {
            using (MeldabexDataContext DataContext = new MeldabexDataContext(this.DataContextConnectionString))
            {
                return this.GetAccount(DataContext, AccountNr);
            }
        }

        /// <summary>
        /// Returns null for -1 or for a number missing from the company's account plan. It does not
        /// check the payment-account or visibility flags.
        /// </summary>
        CAccount GetAccount(MeldabexDataContext DataContext, int AccountNr)
        {
            if (AccountNr == -1)
                return null;

            var Account = (
                from AccountPlan in DataContext.AccountPlans
                where AccountPlan.tfFtgID == this.Operator.CompanyId && AccountPlan.tfKontoNr == AccountNr
                select new
                {
                    tfKontoNr = AccountPlan.tfKontoNr,
                    tfBeskrivning = AccountPlan.tfBeskrivning
                }).FirstOrDefault();

            if (Account == null)
                return null;

            return new CAccount(Account.tfKontoNr, Account.tfBeskrivning ?? "");
        }

        #endregion

        #region Composite methods...

        /// <summary>
        /// Both pickers start at the current time minus one day, and the total starts as a
        /// formatted zero.
        /// </summary>
        void Prepare()
        {
            System.DateTime Yesterday = DateTime.Now.AddDays(-1);

            DateTimePickerPayDate.Value = Yesterday;
            DateTimePickerPayDate2.Value = Yesterday;

            TextBoxTotalAmount.Text = CCommon.Instance.BuildMoney((decimal)0.0);
        }

        /// <summary>
        /// Writes the invoice's AcquiredAmount into the first amount column and colours it. A null
        /// invoice shows 0.
        /// </summary>
        void UpdateInvoiceAmount(ListViewItem Item, CInvoice Invoice)
        {
            decimal Amount = (Invoice != null ? Invoice.AcquiredAmount : (decimal) 0.0);

            ListViewItem.ListViewSubItem AmountItem = Item.SubItems[(int)EColumnIndex.CurrentAmount];
            AmountItem.Text = CCommon.Instance.BuildMoney(Amount);
            AmountItem.ForeColor = GetMoneyColor(Amount);
        }

        void UpdateAcquiredAmount()
        {
            TextBoxAcquiredAmount.Text = CCommon.Instance.BuildMoney(AcquiredAmount);

            UpdateSaveButtonStatus();
        }

        /// <summary>
        /// Save is enabled only when the typed total equals the running sum, and either the total
        /// is non-zero or zero sums are allowed with at least one checked item. For example, a
        /// total of 0 against a sum of 0 enables Save only when AllowBgMaxZeroSum is set and some
        /// item is checked.
        /// </summary>
        void UpdateSaveButtonStatus()
        {
            decimal TotalAmount = CCommon.Instance.GetMoney(TextBoxTotalAmount.Text, (decimal) 0.0);

            ButtonSave.Enabled = ((TotalAmount == AcquiredAmount) && ((CConstants.AllowBgMaxZeroSum && this.HasSelectedInvoices()) || TotalAmount != (decimal) 0.0));
        }

        /// <summary>
        /// Selecting the item is required, because OnListViewInvoicesItemActivate reads
        /// SelectedItems. An invoice not in the list, for example one already fully paid, gives the
        /// not-found message.
        /// </summary>
        void ActivateInvoice(int InvoiceId)
        {
            if (InvoiceId == -1)
                throw new CSilentException("Ogiltigt fakturanummer!");

            ListViewItem Item = GetInvoiceItem(InvoiceId);
            if (Item == null)
                throw new CSilentException("Kunde inte hitta faktura nr " + InvoiceId + "!");

            Item.Focused = true;
            Item.Selected = true;

            OnListViewInvoicesItemActivate();
        }

        /// <summary>
        /// Positive amounts are black, negative amounts red, and zero gray.
        /// </summary>
        System.Drawing.Color GetMoneyColor(decimal Amount)
        {
            if (Amount > (decimal) 0.0)
                return System.Drawing.Color.Black;
            else if (Amount < (decimal) 0.0)
                return System.Drawing.Color.Red;
            else
                return System.Drawing.Color.Gray;
        }

        /// <summary>
        /// Scans the list in display order and returns the first item whose CInvoice has the given
        /// number, or null.
        /// </summary>
        ListViewItem GetInvoiceItem(int InvoiceId)
        {
            foreach (ListViewItem Item in ListViewInvoices.Items)
            {
                CInvoice Invoice = Item.Tag as CInvoice;

                if (Invoice != null && Invoice.Id == InvoiceId)
                    return Item;
            }

            return null;
        }

        bool HasSelectedInvoices()
        {
            return ListViewInvoices.CheckedItems.Count > 0;
        }

        #endregion
    }
}
