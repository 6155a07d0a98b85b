/*
 * Shows a modal dialog where the user picks one account from the chart of accounts of the
 * operator's company. ShowDialog stores the operator and connection strings, fills the list once
 * and then shows the form. The Search button or Return in the filter box refills the list. OK, or
 * activating a row, copies the chosen number and name into the Selected properties and closes with
 * DialogResult.OK. Each event handler forwards to an On method and passes any exception to the
 * shared message display.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BELRATIA.Common;
using BELRATIA.Misc;
using GarveVik.Common;
using GarveVik.Data;

namespace GarveVik.Forms
{
	internal class CAccounts : Form
	{
		private IContainer components;
		private Button ButtonOk;
		private Button ButtonCancel;
		private Label LabelFilter;
		private TextBox TextBoxFilter;
		private Button ButtonSearch;
		private ListView ListViewAccounts;
		private ColumnHeader ColumnHeaderNr;
		private ColumnHeader ColumnHeaderName;
		private void ButtonSearch_Click(object Sender, EventArgs EventArgument) { try { OnButtonSearchClick(); } catch(Exception e) { BELRATIA.Common.CMessage.Instance.DisplayException(e); } }
		private void ButtonOk_Click(object Sender, EventArgs EventArgument) { try { OnButtonOkClick(); } catch(Exception e) { BELRATIA.Common.CMessage.Instance.DisplayException(e); } }
		private void ButtonCancel_Click(object Sender, EventArgs EventArgument) { try { OnButtonCancelClick(); } catch(Exception e) { BELRATIA.Common.CMessage.Instance.DisplayException(e); } }
		private void TextBoxFilter_KeyDown(object Sender, KeyEventArgs EventArgument) { try { OnTextBoxFilterKeyDown(EventArgument); } catch(Exception e) { BELRATIA.Common.CMessage.Instance.DisplayException(e); } }
		private void ListViewAccounts_ItemActivate(object Sender, EventArgs EventArgument) { try { OnListViewAccountsItemActivate(); } catch(Exception e) { BELRATIA.Common.CMessage.Instance.DisplayException(e); } }
		private void CAccounts_FormShown(object Sender, EventArgs EventArgument) { try { OnAccountsFormShown(); } catch(Exception e) { BELRATIA.Common.CMessage.Instance.DisplayException(e); } }
		protected override void Dispose(bool disposing) { if(disposing && components != null) { components.Dispose(); } base.Dispose(disposing); }
		private void InitializeComponent() {
			ButtonOk = new Button();
			ButtonCancel = new Button();
			LabelFilter = new Label();
			TextBoxFilter = new TextBox();
			ButtonSearch = new Button();
			ListViewAccounts = new ListView();
			ColumnHeaderNr = new ColumnHeader();
			ColumnHeaderName = new ColumnHeader();
			SuspendLayout();
			// 
			// ButtonOk
			// 
			ButtonOk.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
			ButtonOk.Location = new Point(165, 289);
			ButtonOk.Name = "ButtonOk";
			ButtonOk.Size = new Size(75, 23);
			ButtonOk.TabIndex = 4;
			ButtonOk.Text = "OK";
			ButtonOk.UseVisualStyleBackColor = true;
			ButtonOk.Click += new EventHandler(ButtonOk_Click);
			// 
			// ButtonCancel
			// 
			ButtonCancel.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
			ButtonCancel.Location = new Point(246, 289);
			ButtonCancel.Name = "ButtonCancel";
			ButtonCancel.Size = new Size(75, 23);
			ButtonCancel.TabIndex = 5;
			ButtonCancel.Text = "Avbryt";
			ButtonCancel.UseVisualStyleBackColor = true;
			ButtonCancel.Click += new EventHandler(ButtonCancel_Click);
			// 
			// LabelFilter
			// 
			LabelFilter.AutoSize = true;
			LabelFilter.Location = new Point(12, 17);
			LabelFilter.Name = "LabelFilter";
			LabelFilter.Size = new Size(32, 13);
			LabelFilter.TabIndex = 0;
			LabelFilter.Text = "Filter:";
			// 
			// TextBoxFilter
			// 
			TextBoxFilter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			TextBoxFilter.Location = new Point(64, 14);
			TextBoxFilter.Name = "TextBoxFilter";
			TextBoxFilter.Size = new Size(176, 20);
			TextBoxFilter.TabIndex = 1;
			TextBoxFilter.KeyDown += new KeyEventHandler(TextBoxFilter_KeyDown);
			// 
			// ButtonSearch
			// 
			ButtonSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			ButtonSearch.Location = new Point(246, 12);
			ButtonSearch.Name = "ButtonSearch";
			ButtonSearch.Size = new Size(75, 23);
			ButtonSearch.TabIndex = 2;
			ButtonSearch.Text = "Sök";
			ButtonSearch.UseVisualStyleBackColor = true;
			ButtonSearch.Click += new EventHandler(ButtonSearch_Click);
			// 
			// ListViewAccounts
			// 
			ListViewAccounts.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
			ListViewAccounts.Columns.AddRange(new ColumnHeader[] { ColumnHeaderNr, ColumnHeaderName });
			ListViewAccounts.FullRowSelect = true;
			ListViewAccounts.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			ListViewAccounts.Location = new Point(12, 40);
			ListViewAccounts.MultiSelect = false;
			ListViewAccounts.Name = "ListViewAccounts";
			ListViewAccounts.Size = new Size(309, 243);
			ListViewAccounts.TabIndex = 3;
			ListViewAccounts.UseCompatibleStateImageBehavior = false;
			ListViewAccounts.View = View.Details;
			ListViewAccounts.ItemActivate += new EventHandler(ListViewAccounts_ItemActivate);
			// 
			// ColumnHeaderNr
			// 
			ColumnHeaderNr.Text = "Nr";
			ColumnHeaderNr.Width = 66;
			// 
			// ColumnHeaderName
			// 
			ColumnHeaderName.Text = "Namn";
			ColumnHeaderName.Width = 214;
			// 
			// CAccounts
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(333, 324);
			Controls.Add(ListViewAccounts);
			Controls.Add(ButtonSearch);
			Controls.Add(TextBoxFilter);
			Controls.Add(LabelFilter);
			Controls.Add(ButtonCancel);
			Controls.Add(ButtonOk);
			DoubleBuffered = true;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "CAccounts";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Välj konto";
			Shown += new EventHandler(CAccounts_FormShown);
			ResumeLayout(false);
			PerformLayout();
		}
		public CAccounts() { InitializeComponent(); }
		/// <summary>
		/// The connection strings must be set before DisplayAccounts runs, because it opens its
		/// data context with DataContextConnectionString. The list is therefore filled before the
		/// form appears.
		/// </summary>
		public DialogResult ShowDialog(COperator Operator, string ConnectionString)
		{
			this.Operator = Operator;
			this.ConnectionString = ConnectionString;
			this.DataContextConnectionString = CCommon.Instance.BuildDataContextConnectionString(ConnectionString);
			this.DisplayAccounts();
			return base.ShowDialog();
		}
		public int SelectedAccountNr { get; private set; }
		public string SelectedAccountName { get; private set; }
		public COperator Operator { get; private set; }
		public string ConnectionString { get; private set; }
		public string DataContextConnectionString { get; private set; }
		private void OnButtonSearchClick()
		{
			this.DisplayAccounts();
		}
		private void OnButtonOkClick()
		{
			// Tag holds the CListNode built in DisplayAccounts. MultiSelect is off, so at most one
			// row is selected. With no selection the exception goes to the click wrapper, and the
			// dialog stays open.
			CListNode<int> node = ((ListViewAccounts.SelectedItems.Count > 0) ? (ListViewAccounts.SelectedItems[0].Tag as CListNode<int>) : null);
			if(node == null) { throw new BELRATIA.Exceptions.CSilentException("Ni måste välja ett konto!"); }
			this.SelectedAccountNr = node.Value;
			this.SelectedAccountName = node.Name;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		private void OnButtonCancelClick()
		{
			// Selected properties are not touched, so they keep whatever values they had.
			this.Close();
		}
		private void OnTextBoxFilterKeyDown(KeyEventArgs EventArgument)
		{
			if(EventArgument.KeyCode != Keys.Return) { return; }
			OnButtonSearchClick();
			// Keeps the Return keystroke from being passed on to the text box after the search has
			// run.
			EventArgument.SuppressKeyPress = true;
			EventArgument.Handled = true;
		}
		private void OnListViewAccountsItemActivate()
		{
			OnButtonOkClick();
		}
		private void OnAccountsFormShown()
		{
			// Lets the user type a filter at once and replace any earlier text.
			this.TextBoxFilter.Focus();
			this.TextBoxFilter.SelectAll();
		}
		private void DisplayAccounts()
		{
			// A new context is opened for each refresh and disposed only after the query below has
			// been fully enumerated.
			using(MeldabexDataContext dataContext = new MeldabexDataContext(this.DataContextConnectionString))
			{
				this.DisplayAccounts(dataContext);
			}
		}
		private void DisplayAccounts(MeldabexDataContext DataContext)
		{
			try
			{
				// EndUpdate sits in finally so the list is redrawn even if the query throws.
				ListViewAccounts.BeginUpdate();
				ListViewAccounts.Items.Clear();

				int? FromNr = null;
				int? ToNr = null;
				string PartialName = null;

				// "1000-1999" gives FromNr 1000 and ToNr 1999. "1930" gives both bounds 1930. Any
				// other non-numeric text such as "bank" becomes a name search. An empty filter
				// lists every account of the company.
				string filter = TextBoxFilter.Text.Trim();
				if(!String.IsNullOrEmpty(filter))
				{
					if(filter.Contains("-"))
					{
						// Splitting with a count of 2 turns "10-20-30" into "10" and "20-30".
						string[] filterParts = filter.Split(new string[] { "-" }, 2, StringSplitOptions.None);
						FromNr = CConverter.Instance.StringToInt((filterParts.Length > 0) ? filterParts[0].Trim() : "");
						ToNr = CConverter.Instance.StringToInt((filterParts.Length > 1) ? filterParts[1].Trim() : "");
					}
					else if(CCommon.Instance.IsNumeric(filter))
					{
						FromNr = CConverter.Instance.StringToInt(filter);
						ToNr = FromNr;
					}
					else
					{
						PartialName = filter;
					}
				}

				// A null bound drops that condition, and "?? 0" only gives the comparison a
				// non-null type. Rows are limited to the operator's company and sorted by account
				// number.
				var query = from AccountPlan in DataContext.AccountPlans
							where AccountPlan.tfFtgID == Operator.CompanyId
							where (FromNr == null || AccountPlan.tfKontoNr >= (FromNr ?? 0))
							where (ToNr == null || AccountPlan.tfKontoNr <= (ToNr ?? 0))
							where PartialName == null || AccountPlan.tfBeskrivning.Contains(PartialName)
							orderby AccountPlan.tfKontoNr
							select new { tfKontoNr = AccountPlan.tfKontoNr, tfBeskrivning = AccountPlan.tfBeskrivning };

				foreach(var AccountPlan in query)
				{
					int nr = AccountPlan.tfKontoNr;
					// A null description is shown as empty text. The tag keeps name and number for
					// OnButtonOkClick.
					string name = (AccountPlan.tfBeskrivning ?? "");
					var item = ListViewAccounts.Items.Add(nr.ToString());
					item.SubItems.Add(name);
					item.Tag = new CListNode<int>(name, nr);
				}
			}
			finally
			{
				ListViewAccounts.EndUpdate();
			}
		}
	}
}
