using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BELRATIA.Exceptions;
using GarveVik.Common;
using GarveVik.Data;
using GarveVik.Operations.BgMax.Matcher;
using CConverter = BELRATIA.Common.CConverter;

namespace GarveVik.Forms
{
    /// <summary>
    /// Splits one invoice's incoming payment over accounts: each row is an amount on an account.
    /// The rows are edited on a copy and written back to the invoice only on OK.
    /// </summary>
    internal partial class CBgMaxInvoice : Form
    {
        private CInvoice Invoice;
        private List<CPayment> Payments;

        /// <summary>
        /// The account a new invoice starts with, as the matcher's selected payment account. -1
        /// means none.
        /// </summary>
        public int AccountNr { get; set; }
        public string AccountName { get; set; }

        private COperator Operator;
        private string ConnectionString;
        private string DataContextConnectionString;

        public CBgMaxInvoice()
        {
            this.InitializeComponent();

            AccountNr = -1;
            AccountName = "";
        }

        #region Context methods...

        public DialogResult ShowDialog(CInvoice Invoice, COperator Operator, string ConnectionString)
        {
            this.Invoice = Invoice;
            this.Operator = Operator;
            this.ConnectionString = ConnectionString;
            this.DataContextConnectionString = CCommon.Instance.BuildDataContextConnectionString(ConnectionString);

            // An invoice already counted keeps its payments. Any other starts as the matcher's
            // check would start it: the whole amount on the selected account.
            if (Invoice.AmountAdded)
                Payments = Invoice.Payments.Select(Payment => new CPayment(Payment.Amount, Payment.AccountNr, Payment.AccountName)).ToList();
            else
            {
                Payments = new List<CPayment>();
                if (AccountNr != -1)
                    Payments.Add(new CPayment(Invoice.Amount, AccountNr, AccountName));
            }

            TextBoxInvoice.Text = Invoice.Id.ToString();
            TextBoxRemainingAmount.Text = CCommon.Instance.BuildMoney(Invoice.Amount);

            DisplayPayments();
            ClearPayment();

            return (base.ShowDialog());
        }

        void OnButtonAccountClick()
        {
            using (CAccounts Accounts = new CAccounts())
            {
                if (Accounts.ShowDialog(this.Operator, this.ConnectionString) != System.Windows.Forms.DialogResult.OK)
                    return;

                TextBoxAccount.Text = Accounts.SelectedAccountNr.ToString();
            }
        }

        void OnButtonAddClick()
        {
            Payments.Add(ReadPayment());

            DisplayPayments();
            ClearPayment();
        }

        void OnButtonChangeClick()
        {
            int Index = SelectedIndex;
            if (Index == -1)
                throw new CSilentException("Ni måste välja en betalningsrad!");

            Payments[Index] = ReadPayment();

            DisplayPayments();
            ClearPayment();
        }

        void OnButtonRemoveClick()
        {
            int Index = SelectedIndex;
            if (Index == -1)
                throw new CSilentException("Ni måste välja en betalningsrad!");

            Payments.RemoveAt(Index);

            DisplayPayments();
            ClearPayment();
        }

        void OnButtonOkClick()
        {
            Invoice.Payments.Clear();
            Invoice.Payments.AddRange(Payments);

            DialogResult = System.Windows.Forms.DialogResult.OK;

            this.Close();
        }

        void OnButtonCancelClick()
        {
            this.Close();
        }

        void OnListViewPaymentsSelectedIndexChanged()
        {
            int Index = SelectedIndex;
            if (Index == -1)
                return;

            TextBoxAmount.Text = CCommon.Instance.BuildMoney(Payments[Index].Amount);
            TextBoxAccount.Text = Payments[Index].AccountNr.ToString();
        }

        void OnTextBoxAmountKeyDown(KeyEventArgs EventArgument)
        {
            switch (EventArgument.KeyCode)
            {
                case Keys.Return:
                    TextBoxAccount.Focus();
                    TextBoxAccount.SelectAll();

                    EventArgument.SuppressKeyPress = true;
                    EventArgument.Handled = true;

                    break;
            }
        }

        void OnTextBoxAccountKeyDown(KeyEventArgs EventArgument)
        {
            switch (EventArgument.KeyCode)
            {
                case Keys.Return:
                    EventArgument.SuppressKeyPress = true;
                    EventArgument.Handled = true;

                    // Enter changes the selected row, or adds a row when none is selected.
                    if (SelectedIndex != -1)
                        OnButtonChangeClick();
                    else
                        OnButtonAddClick();

                    TextBoxAmount.Focus();
                    TextBoxAmount.SelectAll();

                    break;
            }
        }

        #endregion

        #region Data methods...

        /// <summary>
        /// The payment in the edit boxes. The account must be in the company's account plan.
        /// </summary>
        CPayment ReadPayment()
        {
            decimal? Amount = CCommon.Instance.GetMoney(TextBoxAmount.Text);
            if (!Amount.HasValue)
                throw new CSilentException("Ogiltigt belopp!");

            int? AccountNr = CConverter.Instance.StringToInt(TextBoxAccount.Text.Trim());
            if (!AccountNr.HasValue)
                throw new CSilentException("Ogiltigt kontonummer!");

            string AccountName = GetAccountName(AccountNr.Value);
            if (AccountName == null)
                throw new CSilentException("Kunde inte hitta konto nr " + AccountNr.Value + "!");

            return new CPayment(Amount.Value, AccountNr.Value, AccountName);
        }

        string GetAccountName(int AccountNr)
        {
            using (MeldabexDataContext DataContext = new MeldabexDataContext(this.DataContextConnectionString))
            {
                var Account = (
                    from AccountPlan in DataContext.AccountPlans
                    where AccountPlan.tfFtgID == this.Operator.CompanyId && AccountPlan.tfKontoNr == AccountNr
                    select new
                    {
                        tfBeskrivning = AccountPlan.tfBeskrivning
                    }).FirstOrDefault();

                return (Account != null ? (Account.tfBeskrivning ?? "") : null);
            }
        }

        #endregion

        #region Composite methods...

        void DisplayPayments()
        {
            try
            {
                ListViewPayments.BeginUpdate();
                ListViewPayments.Items.Clear();

                foreach (CPayment Payment in Payments)
                {
                    ListViewItem Item = new ListViewItem(Payment.AccountNr.ToString());
                    Item.SubItems.Add(Payment.AccountName ?? "");
                    Item.SubItems.Add(CCommon.Instance.BuildMoney(Payment.Amount));

                    ListViewPayments.Items.Add(Item);
                }
            }
            finally
            {
                ListViewPayments.EndUpdate();
            }

            decimal TotalAmount = Payments.Aggregate(0.0m, (Sum, Payment) => Sum + Payment.Amount);
            TextBoxTotalAmount.Text = CCommon.Instance.BuildMoney(TotalAmount);
        }

        /// <summary>
        /// Readies the boxes for a new row: the amount still missing, on the starting account.
        /// </summary>
        void ClearPayment()
        {
            decimal TotalAmount = Payments.Aggregate(0.0m, (Sum, Payment) => Sum + Payment.Amount);

            TextBoxAmount.Text = CCommon.Instance.BuildMoney(Invoice.Amount - TotalAmount);
            TextBoxAccount.Text = (AccountNr != -1 ? AccountNr.ToString() : "");
        }

        int SelectedIndex
        {
            get { return (ListViewPayments.SelectedIndices.Count > 0 ? ListViewPayments.SelectedIndices[0] : -1); }
        }

        #endregion
    }
}
