/*
 * Lets the user search the company's articles and take them off a result list one at a time.
 * ShowDialog(COlf, string) stores the source of connection, company and stock figures, fills the
 * limit choices and focuses the filter before the dialog opens. A search (button or Return in the
 * filter) queries the data context and lists CArticle entries, each with its current amount and
 * average price from Olf. Taking an entry (double-click or Return) records its id in
 * AddedArticleIds and removes it from the list, so later searches leave it out. Up and Down move
 * focus between filter and list, and each event handler shows exceptions through CMessage.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using System.Linq.Expressions;
using System.Linq;
using System.Windows.Forms;
using BELRATIA.Common;
using GarveVik.Common;
using GarveVik.Data;
using GarveVik.Operations.Olf;

namespace GarveVik.Forms
{
	internal partial class CInventory : System.Windows.Forms.Form
	{
		/// <summary>
		/// One list entry. The list box shows it through ToString, so Id "100" and Name "Bolt"
		/// appear as "100 - Bolt".
		/// </summary>
		private class CArticle
		{
			public CArticle (string Id, string Name, string Unit, double Amount, decimal Price)
			{
				this.Id = Id;
				this.Name = Name;
				this.Unit = Unit;
				this.Amount = Amount;
				this.Price = Price;
			}

			public override string ToString ()
			{
				return Id + " - " + Name;
			}

			public string Id { get; private set; }

			public string Name { get; private set; }

			public string Unit { get; private set; }

			public double Amount { get; private set; }

			public decimal Price { get; private set; }
		}

		public CInventory ()
		{
			InitializeComponent();

			// Must exist before any search, because the article query reads it.
			AddedArticleIds = new HashSet<string>();
		}

		/// <summary>
		/// Sets Olf and UserId before loading. A call of Form.ShowDialog skips this, and Olf stays
		/// null.
		/// </summary>
		public DialogResult ShowDialog (COlf Olf, string UserId)
		{
			this.Olf = Olf;
			this.UserId = UserId;

			// Must run before a search, since the query reads the limit from ComboBoxLimit; it
			// selects 25 (index 1).
			DisplayLimits();
			SelectFilter();

			return base.ShowDialog();
		}

		/// <summary>
		/// Each handler below forwards to its On... method and shows any exception through
		/// CMessage, so the exception does not leave the event.
		/// </summary>
		void ButtonPrint_Click (object Sender, EventArgs EventArgument)
		{
			try
			{
				OnButtonPrintClick();
			}
			catch (Exception Exception)
			{
				CMessage.Instance.DisplayException(Exception);
			}
		}

		void ButtonSave_Click (object Sender, EventArgs EventArgument)
		{
			try
			{
				OnButtonSaveClick();
			}
			catch (Exception Exception)
			{
				CMessage.Instance.DisplayException(Exception);
			}
		}

		void ButtonCancel_Click (object Sender, EventArgs EventArgument)
		{
			try
			{
				OnButtonCancelClick();
			}
			catch (Exception Exception)
			{
				CMessage.Instance.DisplayException(Exception);
			}
		}

		void ButtonSearch_Click (object Sender, EventArgs EventArgument)
		{
			try
			{
				OnButtonSearchClick();
			}
			catch (Exception Exception)
			{
				CMessage.Instance.DisplayException(Exception);
			}
		}

		void ListBoxArticles_DoubleClick (object Sender, EventArgs EventArgument)
		{
			try
			{
				OnListBoxArticlesDoubleClick();
			}
			catch (Exception Exception)
			{
				CMessage.Instance.DisplayException(Exception);
			}
		}

		void TextBoxFilter_KeyDown (object Sender, KeyEventArgs EventArgument)
		{
			try
			{
				OnTextBoxFilterKeyDown(EventArgument);
			}
			catch (Exception Exception)
			{
				CMessage.Instance.DisplayException(Exception);
			}
		}

		void ListBoxArticles_KeyDown (object Sender, KeyEventArgs EventArgument)
		{
			try
			{
				OnListBoxArticlesKeyDown(EventArgument);
			}
			catch (Exception Exception)
			{
				CMessage.Instance.DisplayException(Exception);
			}
		}

		void OnButtonPrintClick ()
		{
		}

		void OnButtonSaveClick ()
		{
			SaveInventory();

			// Setting DialogResult before Close makes ShowDialog return OK; the cancel path closes
			// without setting it.
			DialogResult = System.Windows.Forms.DialogResult.OK;

			Close();
		}

		void OnButtonCancelClick ()
		{
			Close();
		}

		void OnButtonSearchClick ()
		{
			DisplayArticles();
		}

		void OnListBoxArticlesDoubleClick ()
		{
			AddSelectedArticle();
		}

		void OnTextBoxFilterKeyDown (KeyEventArgs EventArgument)
		{
			// Return searches and then moves focus to the first hit, while Down only moves focus
			// and does not search again.
			switch (EventArgument.KeyCode)
			{
				case Keys.Up:
					EventArgument.SuppressKeyPress = true;
					break;

				case Keys.Return:
					EventArgument.SuppressKeyPress = true;

					DisplayArticles();

					SelectFirstArticle();
					break;

				case Keys.Down:
					EventArgument.SuppressKeyPress = true;

					SelectFirstArticle();
					break;
			}
		}

		void OnListBoxArticlesKeyDown (KeyEventArgs EventArgument)
		{
			switch (EventArgument.KeyCode)
			{
				case Keys.Up:
					// Only at index 0 does Up go back to the filter; elsewhere the list moves its
					// own selection.
					if (ListBoxArticles.Items.Count > 0)
					{
						if (ListBoxArticles.SelectedIndex == 0)
						{
							EventArgument.SuppressKeyPress = true;

							SelectFilter();
						}
					}
					break;

				case Keys.Return:
					EventArgument.SuppressKeyPress = true;

					AddSelectedArticle();

					// Once the last entry is taken, focus returns to the filter for the next
					// search.
					if (ListBoxArticles.Items.Count == 0)
					{
						SelectFilter();
					}
					break;
			}
		}

		void DisplayLimits ()
		{
			ComboBoxLimit.Items.Clear();

			ComboBoxLimit.Items.Add(10);
			ComboBoxLimit.Items.Add(25);
			ComboBoxLimit.Items.Add(50);
			ComboBoxLimit.Items.Add(100);
			ComboBoxLimit.Items.Add(250);
			ComboBoxLimit.Items.Add(500);
			ComboBoxLimit.Items.Add(1000);
			ComboBoxLimit.Items.Add("Alla");

			ComboBoxLimit.SelectedIndex = 1;
		}

		void DisplayArticles ()
		{
			using (var DataContext = new MeldabexDataContext(CCommon.Instance.BuildDataContextConnectionString(Olf.ConnectionString)))
			{
				DisplayArticles(DataContext);
			}
		}

		void DisplayArticles (MeldabexDataContext DataContext)
		{
			ListBoxArticles.Items.Clear();

			// An empty filter takes every article; otherwise the number, name or bar code holds it.
			string Filter = TextBoxFilter.Text.Trim();
			// Leaves out inactive articles, articles of other companies, freight articles and ids
			// already taken in this dialog.
			var Query = from Article in DataContext.Articles
									where !Article.tfInaktiverad &&
												 Article.tfFtgID == Olf.CompanyId &&
												 Article.tfArtTyp != (byte) EArticleType.FreightArticle &&
												 !AddedArticleIds.ToList().Contains(Article.tfID) &&
												 (Filter == "" || Article.tfID.Contains(Filter) || Article.tfBenamning.Contains(Filter) || Article.tfStreckKod.Contains(Filter))
									select new
									{
										Article.tfID,
										Article.tfBenamning,
										Article.tfEnhetsKod,
									};

			int Limit = CConverter.Instance.StringToInt(ComboBoxLimit.Text, -1);
			// Only a limit of zero or more caps the query. Ordering before Take keeps the lowest
			// article numbers, so a limit of 25 keeps the first 25 by tfID.
			if (Limit >= 0)
			{
				Query = Query.OrderBy(Article => Article.tfID).Take(Limit);
			}

			// Ordered again here so that the result is sorted whether or not a cap was applied.
			foreach (var Result in Query.OrderBy(Article => Article.tfID))
			{
				string Id = Result.tfID;
				string Name = Result.tfBenamning ?? "";
				string Unit = Result.tfEnhetsKod ?? "";
				double Amount = 0.0;
				double Price = 0.0;

				// Olf is called once for each listed article. A false return stops the listing
				// with an exception, and the list keeps only the entries added before that
				// article.
				if (!Olf.GetCurrentArticleAmountAndAveragePrice(Id, ref Amount, ref Price))
				{
					throw new Exception("Kunde inte hämta uppgifter för artikel nr " + Id + " (" + Name + ")!");
				}

				ListBoxArticles.Items.Add(new CArticle(Id, Name, Unit, Amount, (decimal) Price));
			}
		}

		void SaveInventory ()
		{
		}

		/// <summary>
		/// SelectAll lets new typing replace the previous filter.
		/// </summary>
		void SelectFilter ()
		{
			TextBoxFilter.Focus();
			TextBoxFilter.SelectAll();
		}

		void SelectFirstArticle ()
		{
			if (ListBoxArticles.Items.Count > 0)
			{
				ListBoxArticles.Focus();
				ListBoxArticles.SelectedIndex = 0;
			}
		}

		void AddSelectedArticle ()
  	{
			// -1 means nothing is selected, so there is nothing to take.
			int SelectedIndex = ListBoxArticles.SelectedIndex;
  		if (SelectedIndex == -1)
  		{
  			return;
  		}

			// Remembered so that the next search leaves the taken article out.
			AddedArticleIds.Add(SelectedArticle.Id);

  		ListBoxArticles.Items.RemoveAt(SelectedIndex);

			// LastIndex is the last valid index after removal. Removing index 4 of 5 items leaves
			// indices 0 to 3, so the selection moves to 3.
			int LastIndex = ListBoxArticles.Items.Count - 1;

			int NewSelectedIndex = Math.Min(SelectedIndex, LastIndex);
			// When the list is now empty, LastIndex is -1 and nothing is selected.
			if (NewSelectedIndex == -1)
			{
				return;
			}

			ListBoxArticles.SelectedIndex = NewSelectedIndex;
  	}

		/// <summary>
		/// Null when nothing is selected; AddSelectedArticle reads it only after checking the
		/// index.
		/// </summary>
		CArticle SelectedArticle
  	{
  		get
  		{
  			return ListBoxArticles.SelectedItem as CArticle;
  		}
  	}

		/// <summary>
		/// Set by ShowDialog together with Olf.
		/// </summary>
		string UserId;

		/// <summary>
		/// Supplies the connection string, the company id and the article figures; it is set only
		/// by ShowDialog(COlf, string).
		/// </summary>
		COlf Olf;

		/// <summary>
		/// Ids taken during this dialog. AddSelectedArticle adds to it, the search query reads it,
		/// and nothing here clears it.
		/// </summary>
		HashSet<string> AddedArticleIds;
	}
}
