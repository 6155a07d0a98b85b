using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Windows.Forms;
using GarveVik.Data;
using GarveVik.Operations.Olf;
using GarveVik.Operations.Olf.Printer;

namespace GarveVik.Forms
{
	/// <summary>
	/// Form used to inventory articles
	/// </summary>
	internal partial class CInventoryNEW: Form
	{
		/// <summary>
		/// Set by ShowDialog(COlf, string) and used in every inventory update.
		/// </summary>
		private string UserId;                             // Current user's ID
		private COlf Olf;                                  // Current OLF object
		
		/// <summary>
		/// Initializes a new instance of the CInventoryNEW class
		/// </summary>
		public CInventoryNEW()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Displays this form modally
		/// </summary>
		/// <param name="Olf">Current Olf object</param>
		/// <param name="UserId">Current user's ID</param>
		/// <returns>Close reason</returns>
		public DialogResult ShowDialog(COlf Olf, string UserId)
		{
			// Olf and UserId must be set before DisplayFilter and DisplayUserInfo, since
			// DisplayUserInfo uses Olf's connection string. The parameterless ShowDialog would
			// skip this.
			this.Olf = Olf;
			this.UserId = UserId;
			DisplayFilter();
			DisplayUserInfo();
			return ShowDialog();
		}

		/// <summary>
		/// Handles Click events from button ButtonSearch
		/// </summary>
		/// <param name="Sender">Object which sent the message</param>
		/// <param name="EventArgument">Information about the event</param>
		private void ButtonSearch_Click(object Sender, EventArgs EventArgument)
		{
			try
			{
				OnButtonSearchClick();
			}
			catch (Exception Exception)
			{
				BELRATIA.Common.CMessage.Instance.DisplayException(Exception);
			}
		}

		/// <summary>
		/// Handles Click events from button ButtonImport
		/// </summary>
		/// <param name="Sender">Object which sent the message</param>
		/// <param name="EventArgument">Information about the event</param>
		private void ButtonImport_Click(object Sender, EventArgs EventArgument)
		{
			try
			{
				OnButtonImportClick();
			}
			catch (Exception Exception)
			{
				BELRATIA.Common.CMessage.Instance.DisplayException(Exception);
			}
		}

		/// <summary>
		/// Handles Click events from button ButtonPrint
		/// </summary>
		/// <param name="Sender">Object which sent the message</param>
		/// <param name="EventArgument">Information about the event</param>
		private void ButtonPrint_Click(object Sender, EventArgs EventArgument)
		{
			try
			{
				OnButtonPrintClick();
			}
			catch (Exception Exception)
			{
				BELRATIA.Common.CMessage.Instance.DisplayException(Exception);
			}
		}

		/// <summary>
		/// Handles Click events from button ButtonSave
		/// </summary>
		/// <param name="Sender">Object which sent the message</param>
		/// <param name="EventArgument">Information about the event</param>
		private void ButtonSave_Click(object Sender, EventArgs EventArgument)
		{
			try
			{
				OnButtonSaveClick();
			}
			catch (Exception Exception)
			{
				BELRATIA.Common.CMessage.Instance.DisplayException(Exception);
			}
		}

		/// <summary>
		/// Handles Click events from button ButtonSaveAndContinue
		/// </summary>
		/// <param name="Sender">Object which sent the message</param>
		/// <param name="EventArgument">Information about the event</param>
		private void ButtonSaveAndContinue_Click(object Sender, EventArgs EventArgument)
		{
			try
			{
				OnButtonSaveAndContinueClick();
			}
			catch (Exception Exception)
			{
				BELRATIA.Common.CMessage.Instance.DisplayException(Exception);
			}
		}

		/// <summary>
		/// Handles Click events from button ButtonCancel
		/// </summary>
		/// <param name="Sender">Object which sent the message</param>
		/// <param name="EventArgument">Information about the event</param>
		private void ButtonCancel_Click(object Sender, EventArgs EventArgument)
		{
			try
			{
				OnButtonCancelClick();
			}
			catch (Exception Exception)
			{
				BELRATIA.Common.CMessage.Instance.DisplayException(Exception);
			}
		}

		/// <summary>
		/// Handles KeyDown events from text box TextBoxFilter
		/// </summary>
		/// <param name="Sender">Object which sent the message</param>
		/// <param name="EventArgument">Information about the event</param>
		private void TextBoxFilter_KeyDown(object Sender, KeyEventArgs EventArgument)
		{
			try
			{
				OnTextBoxFilterKeyDown(EventArgument);
			}
			catch (Exception Exception)
			{
				BELRATIA.Common.CMessage.Instance.DisplayException(Exception);
			}
		}

		/// <summary>
		/// Handles KeyDown events from date picker DateTimePickerDate
		/// </summary>
		/// <param name="Sender">Object which sent the message</param>
		/// <param name="EventArgument">Information about the event</param>
		private void DateTimePickerDate_KeyDown(object Sender, KeyEventArgs EventArgument)
		{
			try
			{
				OnDateTimePickerDateKeyDown(EventArgument);
			}
			catch (Exception Exception)
			{
				BELRATIA.Common.CMessage.Instance.DisplayException(Exception);
			}
		}

		/// <summary>
		/// Handles KeyDown events from masked text box MaskedTextBoxTime
		/// </summary>
		/// <param name="Sender">Object which sent the message</param>
		/// <param name="EventArgument">Information about the event</param>
		private void MaskedTextBoxTime_KeyDown(object Sender, KeyEventArgs EventArgument)
		{
			try
			{
				OnMaskedTextBoxTimeKeyDown(EventArgument);
			}
			catch (Exception Exception)
			{
				BELRATIA.Common.CMessage.Instance.DisplayException(Exception);
			}
		}

		/// <summary>
		/// Handles KeyDown events from combo box ComboBoxLimit
		/// </summary>
		/// <param name="Sender">Object which sent the message</param>
		/// <param name="EventArgument">Information about the event</param>
		private void ComboBoxLimit_KeyDown(object Sender, KeyEventArgs EventArgument)
		{
			try
			{
				OnComboBoxLimitKeyDown(EventArgument);
			}
			catch (Exception Exception)
			{
				BELRATIA.Common.CMessage.Instance.DisplayException(Exception);
			}
		}

		/// <summary>
		/// Handles Leave events from masked text box MaskedTextBoxTime
		/// </summary>
		/// <param name="Sender">Object which sent the message</param>
		/// <param name="EventArgument">Information about the event</param>
		private void MaskedTextBoxTime_Leave(object Sender, EventArgs EventArgument)
		{
			try
			{
				OnMaskedTextBoxTimeLeave();
			}
			catch (Exception Exception)
			{
				BELRATIA.Common.CMessage.Instance.DisplayException(Exception);
			}
		}

		/// <summary>
		/// Handles Leave events from combo box ComboBoxLimit
		/// </summary>
		/// <param name="Sender">Object which sent the message</param>
		/// <param name="EventArgument">Information about the event</param>
		private void ComboBoxLimit_Leave(object Sender, EventArgs EventArgument)
		{
			try
			{
				OnComboBoxLimitLeave();
			}
			catch (Exception Exception)
			{
				BELRATIA.Common.CMessage.Instance.DisplayException(Exception);
			}
		}

		/// <summary>
		/// Called when button ButtonSearch is clicked
		/// </summary>
		private void OnButtonSearchClick()
		{
			DisplayArticles();
			FocusArticlesIfNeccessary();
		}

		/// <summary>
		/// Called when button ButtonImport is clicked
		/// </summary>
		private void OnButtonImportClick()
		{
			OpenFileDialog FileDialog = new OpenFileDialog();
			FileDialog.Filter = "Excel-filer (*.xlsx)|*.xlsx|Alla filer (*.*)|*.*";
			if (FileDialog.ShowDialog() != DialogResult.OK)
				return;
			// The three-way answer maps to a nullable bool: Yes skips a header row, No keeps the
			// first row, and Cancel aborts the import.
			bool? IgnoreFirstRow = new Func<bool?>(() =>
			{
				switch (BELRATIA.Common.CMessage.Instance.DisplayYesNoCancel("Är det rubriker på första raden?"))
				{
					case DialogResult.Yes:
						return true;
					case DialogResult.No:
						return false;
					default:
						return null;
				}
			}).Invoke();
			// Cancel leaves the grid unchanged.
			if (!IgnoreFirstRow.HasValue)
				return;
			DisplayArticlesFromImportFile(FileDialog.FileName, IgnoreFirstRow.Value);
		}

		/// <summary>
		/// Called when button ButtonPrint is clicked
		/// </summary>
		private void OnButtonPrintClick()
		{
			PrintInventory();
		}

		/// <summary>
		/// Called when button ButtonSave is clicked
		/// </summary>
		private void OnButtonSaveClick()
		{
			// If UpdateInventory throws, Close is not reached. The click handler shows the error
			// and the form stays open with its rows.
			UpdateInventory();
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Called when button ButtonSaveAndContinue is clicked
		/// </summary>
		private void OnButtonSaveAndContinueClick()
		{
			UpdateInventory();
			// Clearing also disables both save buttons, so the same rows cannot be saved twice.
			ClearArticles();
			TextBoxFilter.Focus();
			TextBoxFilter.SelectAll();
		}

		/// <summary>
		/// Called when button ButtonCancel is clicked
		/// </summary>
		private void OnButtonCancelClick()
		{
			Close();
		}

		/// <summary>
		/// Called when a key is pressed in control TextBoxFilter
		/// </summary>
		/// <param name="EventArgument">Keyboard event information</param>
		private void OnTextBoxFilterKeyDown(KeyEventArgs EventArgument)
		{
			switch (EventArgument.KeyCode)
			{
				case Keys.Return:
					// Suppressing the key stops the control from also handling Enter.
					EventArgument.SuppressKeyPress = true;
					OnButtonSearchClick();
					break;
			}
		}

		/// <summary>
		/// Called when a key is pressed in date picker DateTimePickerDate
		/// </summary>
		/// <param name="EventArgument">Keyboard event information</param>
		private void OnDateTimePickerDateKeyDown(KeyEventArgs EventArgument)
		{
			switch (EventArgument.KeyCode)
			{
				case Keys.Return:
					EventArgument.SuppressKeyPress = true;
					// Moves forward through tab stops, including nested controls, and wraps at the
					// end.
					SelectNextControl(DateTimePickerDate, true, true, true, true);
					break;
			}
		}

		/// <summary>
		/// Called when a key is pressed in control MaskedTextBoxTime
		/// </summary>
		/// <param name="EventArgument">Keyboard event information</param>
		private void OnMaskedTextBoxTimeKeyDown(KeyEventArgs EventArgument)
		{
			switch (EventArgument.KeyCode)
			{
				case Keys.Return:
					EventArgument.SuppressKeyPress = true;
					SelectNextControl(MaskedTextBoxTime, true, true, true, true);
					break;
			}
		}

		/// <summary>
		/// Called when a key is pressed in control ComboBoxLimit
		/// </summary>
		/// <param name="EventArgument">Keyboard event information</param>
		private void OnComboBoxLimitKeyDown(KeyEventArgs EventArgument)
		{
			switch (EventArgument.KeyCode)
			{
				case Keys.Return:
					EventArgument.SuppressKeyPress = true;
					OnButtonSearchClick();
					break;
			}
		}

		/// <summary>
		/// Called when control MaskedTextBoxTime has lost focus
		/// </summary>
		private void OnMaskedTextBoxTimeLeave()
		{
			// Writing the value back through the property rewrites the box in canonical HH:mm
			// form. Text that does not parse becomes 00:00.
			SelectedTime = SelectedTime;
		}

		/// <summary>
		/// Called when control ComboBoxLimit has lost focus
		/// </summary>
		private void OnComboBoxLimitLeave()
		{
			// Writing the value back normalises the box. Text like "0", "-5" or "abc" becomes
			// "(alla)", and "50" stays "50".
			SelectedLimit = SelectedLimit;
		}

		/// <summary>
		/// Displays the search filters
		/// </summary>
		private void DisplayFilter()
		{
			ComboBoxLimit.Items.Clear();
			ComboBoxLimit.Items.Add(10);
			ComboBoxLimit.Items.Add(25);
			ComboBoxLimit.Items.Add(100);
			ComboBoxLimit.Items.Add(250);
			ComboBoxLimit.Items.Add(1000);
			ComboBoxLimit.Items.Add(2500);
			ComboBoxLimit.Items.Add("(alla)");
			SelectedFilter = "";
			// Starts the count at the current date and minute.
			SelectedDate = DateTime.Now;
			// Defaults to showing at most 100 articles.
			SelectedLimit = 100;
		}

		/// <summary>
		/// Displays the user info
		/// </summary>
		private void DisplayUserInfo()
		{
			// Each operation opens its own short-lived data context, which is disposed when it
			// returns.
			using (MeldabexDataContext DataContext = new MeldabexDataContext(GarveVik.Common.CCommon.Instance.BuildDataContextConnectionString(Olf.ConnectionString)))
				DisplayUserInfo(DataContext);
		}

		/// <summary>
		/// Displays the user info
		/// </summary>
		/// <param name="DataContext">Database context</param>
		private void DisplayUserInfo(MeldabexDataContext DataContext)
		{
			var User =
				(
					from Item in DataContext.Users
					where Item.tfId == UserId
					select new
					{
						Name = Item.tfFNamn,
						UserName = Item.tfENamn,
					}
				).FirstOrDefault();
			if (User == null)
				return;
			// The name parts are trimmed so that a missing first or last name leaves no stray
			// space. Each call appends to the title again.
			Text = Text + " - " + $"{User.Name ?? ""} {User.UserName ?? ""}".Trim();
		}

		/// <summary>
		/// Displays the articles to inventory
		/// </summary>
		private void DisplayArticles()
		{
			using (MeldabexDataContext DataContext = new MeldabexDataContext(GarveVik.Common.CCommon.Instance.BuildDataContextConnectionString(Olf.ConnectionString)))
				DisplayArticles(DataContext);
		}

		/// <summary>
		/// Displays the articles and amounts from an Excel file
		/// </summary>
		/// <param name="FileName">Full name of Excel file</param>
		/// <param name="IgnoreFirstRow">Skip headers in first row?</param>
		private void DisplayArticlesFromImportFile(string FileName, bool IgnoreFirstRow)
		{
			using (MeldabexDataContext DataContext = new MeldabexDataContext(GarveVik.Common.CCommon.Instance.BuildDataContextConnectionString(Olf.ConnectionString)))
				DisplayArticlesFromImportFile(DataContext, FileName, IgnoreFirstRow);
		}

		/// <summary>
		/// Displays the articles to inventory
		/// </summary>
		/// <param name="DataContext">Database context</param>
		private void DisplayArticles(MeldabexDataContext DataContext)
		{
			string Filter = SelectedFilter;
			int? Limit = SelectedLimit;
			// The company's active articles, freight articles left out, whose number, name or bar
			// code holds the filter. An empty filter takes them all.
			var Query =
				from Item in DataContext.Articles
				where Item.tfFtgID == Olf.CompanyId && !Item.tfInaktiverad && Item.tfArtTyp != (byte)GarveVik.Common.EArticleType.FreightArticle
				where Filter == "" || Item.tfID.Contains(Filter) || Item.tfBenamning.Contains(Filter) || Item.tfStreckKod.Contains(Filter)
				orderby Item.tfID
				select new { Nr = Item.tfID, Name = Item.tfBenamning, Unit = Item.tfEnhetsKod };
			// One article more than the limit is read, to tell whether more exist than are shown.
			var Articles = (Limit.HasValue ? Query.Take(Limit.Value + 1) : Query).ToList();
			ClearArticles();
			LabelTooManyArticles.Visible = Limit.HasValue && Articles.Count > Limit.Value;
			foreach (var Article in Articles.Take(Limit ?? Articles.Count))
				AddArticle(Article.Nr, Article.Name, Article.Unit, null);
		}

		/// <summary>
		/// Displays the articles and amounts from an Excel file
		/// </summary>
		/// <param name="DataContext">Database context</param>
		/// <param name="FileName">Full name of Excel file</param>
		/// <param name="IgnoreFirstRow">Skip headers in first row?</param>
		private void DisplayArticlesFromImportFile(MeldabexDataContext DataContext, string FileName, bool IgnoreFirstRow)
		{
			// Column A holds the article number and column B the counted amount, which becomes the
			// row's new amount. Rows without an article number are skipped.
			var Counts = new List<KeyValuePair<string, double?>>();
			GarveVik.Common.CExcelFile.Instance.ParseExcelFile(FileName, IgnoreFirstRow, Row =>
			{
				string Nr = Row[0].Trim();
				if (Nr != "")
					Counts.Add(new KeyValuePair<string, double?>(Nr, BELRATIA.Common.CConverter.Instance.StringToDouble(Row[1].Trim())));
			});
			// Every article is looked up before the grid changes, so an unknown number leaves it as
			// it was.
			var Rows = Counts.Select(Count => new
			{
				Nr = Count.Key,
				NewAmount = Count.Value,
				Article = DataContext.Articles.Where(Item => Item.tfFtgID == Olf.CompanyId && Item.tfID == Count.Key).Select(Item => new { Name = Item.tfBenamning, Unit = Item.tfEnhetsKod }).FirstOrDefault(),
			}).ToList();
			var Unknown = Rows.FirstOrDefault(Row => Row.Article == null);
			if (Unknown != null)
				throw new BELRATIA.Exceptions.CSilentException($"Artikel nr \"{Unknown.Nr}\" finns inte!");
			ClearArticles();
			LabelTooManyArticles.Visible = false;
			foreach (var Row in Rows)
				AddArticle(Row.Nr, Row.Article.Name, Row.Article.Unit, Row.NewAmount);
		}

		/// <summary>
		/// Adds a row for an article with its current amount and average price, which the row's
		/// Tag keeps as the baseline for saving
		/// </summary>
		/// <param name="Nr">Article number</param>
		/// <param name="Name">Article name</param>
		/// <param name="Unit">Article unit</param>
		/// <param name="NewAmount">New amount, null for none</param>
		private void AddArticle(string Nr, string Name, string Unit, double? NewAmount)
		{
			double Amount = 0.0;
			double Price = 0.0;
			if (!Olf.GetCurrentArticleAmountAndAveragePrice(Nr, ref Amount, ref Price))
				throw new Exception($"Kunde inte hämta uppgifter för artikel nr \"{Nr}\"!");
			int Index = DataGridViewArticles.Rows.Add(Nr, Name ?? "", FormatAmount(Amount), FormatAmount(NewAmount), Unit ?? "", FormatPrice((decimal)Price), "", "kr", "");
			DataGridViewArticles.Rows[Index].Tag = new CArticle(Nr, Amount, (decimal)Price);
			ButtonSave.Enabled = true;
			ButtonSaveAndContinue.Enabled = true;
		}

		/// <summary>
		/// Clears the articles
		/// </summary>
		private void ClearArticles()
		{
			DataGridViewArticles.Rows.Clear();
			// An empty grid leaves nothing to save.
			ButtonSave.Enabled = false;
			ButtonSaveAndContinue.Enabled = false;
		}

		/// <summary>
		/// Updates the inventory according to new amounts and prices
		/// </summary>
		private void UpdateInventory()
		{
			// Formatted once so every update in this save carries the same timestamp.
			string Date = SelectedDate.ToString("yyyy-MM-dd HH:mm:ss");
			List<CArticleUpdate> ArticleUpdates = new List<CArticleUpdate>();
			// All rows are read into ArticleUpdates before anything is written. An unreadable cell
			// then fails before any stock has changed.
			foreach (DataGridViewRow Row in DataGridViewArticles.Rows)
			{
				if (Row.IsNewRow)
					continue;
				// The row's Tag holds the article as loaded, which is the baseline the entered
				// values are compared with.
				var Article = Row.Tag as CArticle;
				double? NewAmount = GetDouble(GetTextBoxCell(Row, EIndex.NewAmount).Value);
				decimal? NewPrice = GetDecimal(GetTextBoxCell(Row, EIndex.NewPrice).Value);
				// A row counts only if a new amount or a new price was entered. A blank new amount
				// falls back to the amount the row was loaded with.
				if (!NewAmount.HasValue && !NewPrice.HasValue)
					continue;
				double Amount = NewAmount ?? Article.Amount;
				// Entered prices are floored at 0.1, so 0 or -5 becomes 0.1. Printing uses the
				// same 0.1 for a blank price.
				decimal? Price = NewPrice.HasValue ? Math.Max(NewPrice.Value, 0.1M) : NewPrice;
				string Reason = GetString(GetTextBoxCell(Row, EIndex.Note).Value) ?? "";
				// Rows whose amount and price equal the loaded values are not sent; a blank price
				// keeps the loaded one.
				if (Amount == Article.Amount && (Price ?? Article.Price) == Article.Price)
					continue;
				ArticleUpdates.Add(new CArticleUpdate(Article, Amount, Price, Reason));
			}
			// Each update first posts the non-negative part of the count through UpdateInventory2,
			// then withdraws any negative part separately. A count of 12 posts 12 and withdraws
			// nothing; a count of -3 posts 0 and then withdraws 3. An exception on the first
			// failure stops the loop, so articles handled before it stay updated.
			foreach (var ArticleUpdate in ArticleUpdates)
			{
				CArticle Article = ArticleUpdate.Article;
				double Amount = ArticleUpdate.Amount;
				double AddAmount = Math.Max(Amount, 0);
				double SubtractAmount = Math.Max(-Amount, 0);
				decimal? Price = ArticleUpdate.Price;
				string Reason = ArticleUpdate.Reason;				
				// A null price is sent as 0.1 with UpdateAveragePrice false, so the stored average
				// price is kept. A given price is sent with UpdateAveragePrice true.
				if (!Olf.UpdateInventory2(DateTime: Date, UserId: UserId, DocumentNr: -1, Reason: Reason, ArticleNr: Article.Nr, Amount: AddAmount, AveragePrice: (double?)Price ?? 0.1, UpdateAveragePrice: Price.HasValue))
					throw new Exception($"Kunde inte inventera artikel nr \"{Article.Nr}\"!");
				if (SubtractAmount > 0)
					Olf.SubtractFromInventory(DateTime: Date, UserId: UserId, DocumentNr: -1, Reason: Reason, ArticleNr: Article.Nr, Amount: SubtractAmount, Type: EType.Inventory, ReserveType: EReserveType.None);
			}
		}

		/// <summary>
		/// Prints the inventory
		/// </summary>
		private void PrintInventory()
		{
			var Inventory = new Operations.Olf.Printer.CInventory();
			foreach (DataGridViewRow Row in DataGridViewArticles.Rows)
			{
				string ArticleNr = GetString(GetTextBoxCell(Row, EIndex.ArticleNr).Value) ?? "";
				string ArticleName = GetString(GetTextBoxCell(Row, EIndex.ArticleName).Value) ?? "";
				double Amount = GetDouble(GetTextBoxCell(Row, EIndex.Amount).Value) ?? 0;
				// Blank prices print as 0.1 and blank amounts as 0.
				decimal Price = GetDecimal(GetTextBoxCell(Row, EIndex.Price).Value) ?? 0.1M;
				Inventory.Rows.Add(new CInventoryRow(ArticleNr, ArticleName, Amount, Price));
			}
			if (Olf.Operator.PrintPreview)
				Inventory.PrintPreview();
			else
				Inventory.Print();
		}

		/// <summary>
		/// Focuses the loaded articles if there are any, otherwise warns and focuses the filter search box
		/// </summary>
		private void FocusArticlesIfNeccessary()
		{
			// With no rows the user is warned and sent back to the filter box.
			DataGridViewRow FirstRow = DataGridViewArticles.Rows.Count > 0 ? DataGridViewArticles.Rows[0]: null;
			if (FirstRow != null)
			{
				DataGridViewArticles.Focus();
				// Starts the user in the new amount column, the first editable cell.
				DataGridViewArticles.CurrentCell = FirstRow.Cells[(int)EIndex.NewAmount];
			}
			else
			{
				BELRATIA.Common.CMessage.Instance.DisplayWarning("Inga artiklar kunde hittas!");
				TextBoxFilter.Focus();
				TextBoxFilter.SelectAll();
			}
		}

		/// <summary>
		/// Converts an object to a string
		/// </summary>
		/// <param name="Object">Object to convert</param>
		/// <returns>Trimmed string, empty if not convertable</returns>
		private string GetString(object Object)
		{
			return (BELRATIA.Common.CConverter.Instance.ObjectToString(Object) ?? "").Trim();
		}

		/// <summary>
		/// Converts an object to a double
		/// </summary>
		/// <param name="Object">Object to convert</param>
		/// <returns>Double if convertable else null</returns>
		private double? GetDouble(object Object)
		{
			// Only these exact boxed types are converted. Any other type, such as byte, gives null
			// and is treated as blank.
			if (Object is short)
				return (short)Object;
			else if (Object is int)
				return (int)Object;
			else if (Object is long)
				return (long)Object;
			else if (Object is float)
				return (float)Object;
			else if (Object is double)
				return (double)Object;
			else if(Object is decimal)
				return (double)(decimal)Object;
			else if (Object is string)
				return BELRATIA.Common.CConverter.Instance.StringToDouble((string)Object);
			else
				return null;
		}

		/// <summary>
		/// Converts an object to a decimal
		/// </summary>
		/// <param name="Object">Object to convert</param>
		/// <returns>Decimal if convertable else null</returns>
		private decimal? GetDecimal(object Object)
		{
			// Converting a float or double outside the decimal range, or NaN, throws
			// OverflowException.
			if (Object is short)
				return (short)Object;
			else if (Object is int)
				return (int)Object;
			else if (Object is long)
				return (long)Object;
			else if (Object is float)
				return (decimal)(float)Object;
			else if (Object is double)
				return (decimal)(double)Object;
			else if (Object is decimal)
				return (decimal)Object;
			else if (Object is string)
				return BELRATIA.Common.CConverter.Instance.StringToDecimal((string)Object);
			else
				return null;
		}

		/// <summary>
		/// Gets the article column corresponding to the specified enumeration value
		/// </summary>
		/// <param name="Index">Enumeration value of the article column</param>
		/// <returns>Article column corresponding to the specified enumeration value</returns>
		private DataGridViewColumn GetColumn(EIndex Index)
		{
			// EIndex values are used as column positions, so the enum order must match the
			// designer's Columns.AddRange order.
			return DataGridViewArticles.Columns[(int)Index];
		}

		/// <summary>
		/// Gets the article text box column corresponding to the specified enumeration value
		/// </summary>
		/// <param name="Index">Enumeration value of the article column</param>
		/// <returns>Article column corresponding to the specified enumeration value</returns>
		private DataGridViewTextBoxColumn GetTextBoxColumn(EIndex Index)
		{
			return GetColumn(Index) as DataGridViewTextBoxColumn;
		}

		/// <summary>
		/// Gets the cell with the specified enumeration value in the specified row
		/// </summary>
		/// <param name="Row">Row to retrieve the cell from</param>
		/// <param name="Index">Enumeration value of the article column</param>
		/// <returns>Cell with the specified enumeration value in the specified row</returns>
		private DataGridViewCell GetCell(DataGridViewRow Row, EIndex Index)
		{
			return Row.Cells[(int)Index];
		}

		/// <summary>
		/// Gets the cell with the specified enumeration value in the specified row
		/// </summary>
		/// <param name="Row">Row to retrieve the cell from</param>
		/// <param name="Index">Enumeration value of the article column</param>
		/// <returns>Cell with the specified enumeration value in the specified row</returns>
		private DataGridViewTextBoxCell GetTextBoxCell(DataGridViewRow Row, EIndex Index)
		{
			// Every grid column is a text box column, so this cast yields a cell for each EIndex
			// value.
			return GetCell(Row, Index) as DataGridViewTextBoxCell;
		}

		/// <summary>
		/// Strips the time to midnight
		/// </summary>
		/// <param name="DateTime">Date and time to strip</param>
		/// <returns>Date at midnight</returns>
		private DateTime StripTime(DateTime DateTime)
		{
			// Subtracting TimeOfDay keeps the date and its Kind and sets the time to 00:00.
			return DateTime - DateTime.TimeOfDay;
		}

		/// <summary>
		/// Parses a time
		/// </summary>
		/// <param name="String">String to parse</param>
		/// <returns>Time if successful else zero</returns>
		private TimeSpan ParseTime(string String)
		{
			return BELRATIA.Common.CConverter.Instance.StringToTimeSpan(String) ?? new TimeSpan();
		}

		/// <summary>
		/// Formats an amount
		/// </summary>
		/// <param name="Amount">Amount to format</param>
		/// <returns>Formatted string</returns>
		private string FormatAmount(double? Amount)
		{
			if (!Amount.HasValue)
				return "";
			return Amount.Value.ToString(BELRATIA.CConstants.NumberFormat);
		}

		/// <summary>
		/// Formats a price
		/// </summary>
		/// <param name="Price">Price to format</param>
		/// <returns>Formatted string</returns>
		private string FormatPrice(decimal? Price)
		{
			if (!Price.HasValue)
				return "";
			return Price.Value.ToString("0.00", BELRATIA.CConstants.NumberFormat);
		}

		/// <summary>
		/// Formats a time
		/// </summary>
		/// <param name="DateTime">Time to format</param>
		/// <returns>Formatted string</returns>
		private string FormatTime(DateTime DateTime)
		{
			return DateTime.ToString("HH:mm");
		}

		/// <summary>
		/// Formats a time
		/// </summary>
		/// <param name="TimeSpan">Time to format</param>
		/// <returns>Formatted string</returns>
		private string FormatTime(TimeSpan TimeSpan)
		{
			// The span is added to today's midnight so it can be formatted as HH:mm. Spans of 24
			// hours or more wrap, so 25:30 shows as 01:30.
			return FormatTime(StripTime(DateTime.Now) + TimeSpan);
		}

		/// <summary>
		/// Gets or sets the text of control TextBoxFilter
		/// </summary>
		private string SelectedFilter
		{
			get { return TextBoxFilter.Text.Trim(); }
			set { TextBoxFilter.Text = value ?? ""; }
		}

		/// <summary>
		/// Gets and sets the date
		/// </summary>
		private DateTime SelectedDate
		{
			// The picker supplies the date and the masked box the time. A time that does not parse
			// counts as midnight.
			get { return StripTime(DateTimePickerDate.Value) + ParseTime(MaskedTextBoxTime.Text); }
			// The picker is given midnight only, because the time of day lives in the masked box.
			set { DateTimePickerDate.Value = StripTime(value); MaskedTextBoxTime.Text = FormatTime(value); }
		}

		/// <summary>
		/// Gets or sets the time of control MaskedTextBoxTime
		/// </summary>
		private TimeSpan SelectedTime
		{
			get { return ParseTime(MaskedTextBoxTime.Text); }
			set { MaskedTextBoxTime.Text = FormatTime(value); }
		}

		/// <summary>
		/// Gets or sets the text of combo box ComboBoxLimit
		/// </summary>
		private int? SelectedLimit
		{
			// Zero, negative, empty or non-numeric text (including "(alla)") yields null, which
			// stands for no limit.
			get { int? Limit = BELRATIA.Common.CConverter.Instance.StringToInt(ComboBoxLimit.Text); return (Limit == null || Limit <= 0) ? null : Limit; }
			// Null is shown as "(alla)", the same text added as the last list item.
			set { ComboBoxLimit.Text = value != null ? value.ToString() : "(alla)"; }
		}

		/// <summary>
		/// Represents an article to inventory
		/// </summary>
		private class CArticle
		{
			/// <summary>
			/// Snapshot of an article's stock amount and average price when the row was loaded.
			/// </summary>
			public CArticle(string Nr, double Amount, decimal Price)
			{
				this.Nr = Nr;
				this.Amount = Amount;
				this.Price = Price;
			}

			/// <summary>
			/// Gets the article number
			/// </summary>
			public string Nr { get; private set; }

			/// <summary>
			/// Gets the amount
			/// </summary>
			public double Amount { get; private set; }

			/// <summary>
			/// Gets the price
			/// </summary>
			public decimal Price { get; private set; }
		}

		/// <summary>
		/// Represents an update of an inventoried article
		/// </summary>
		private class CArticleUpdate
		{
			/// <summary>
			/// A null price means the price was not entered and the stored price is kept.
			/// </summary>
			public CArticleUpdate(CArticle Article, double Amount, decimal? Price, string Reason)
			{
				this.Article = Article;
				this.Amount = Amount;
				this.Price = Price;
				this.Reason = Reason;
			}

			/// <summary>
			/// Gets the article
			/// </summary>
			public CArticle Article { get; private set; }

			/// <summary>
			/// Gets the amount
			/// </summary>
			public double Amount { get; private set; }

			/// <summary>
			/// Gets the price
			/// </summary>
			public decimal? Price { get; private set; }

			/// <summary>
			/// Gets the reason
			/// </summary>
			public string Reason { get; private set; }
		}

		/// <summary>
		/// Enumerates the columns in DataGridViewArticles
		/// </summary>
		private enum EIndex
		{
			/// <summary>
			/// Represents olf Art.nr
			/// </summary>
			ArticleNr = 0,

			/// <summary>
			/// Represents olf Art.ben
			/// </summary>
			ArticleName = 1,

			/// <summary>
			/// Represents olf Antal_rest
			/// </summary>
			Amount = 2,

			/// <summary>
			/// Ny antal
			/// </summary>
			NewAmount = 3,

			/// <summary>
			/// Represents olf Enhet
			/// </summary>
			Unit = 4,

			/// <summary>
			/// Represents olf Medelpris
			/// </summary>
			Price = 5,

			/// <summary>
			/// Ny pris
			/// </summary>
			NewPrice = 6,

			/// <summary>
			/// Represents olf Pris valuta
			/// </summary>
			Currency = 7,

			/// <summary>
			/// Represents olf Anm_ink
			/// </summary>
			Note = 8,
		}
	}
}
