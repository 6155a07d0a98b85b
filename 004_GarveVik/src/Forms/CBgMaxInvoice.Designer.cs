using System;
using System.Windows.Forms;

namespace GarveVik.Forms
{
    internal partial class CBgMaxInvoice
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private void ButtonAccount_Click(object Sender, EventArgs EventArgument)
        {
            try
            {
                OnButtonAccountClick();
            }
            catch (Exception ExceptionObject)
            {
                BELRATIA.Common.CMessage.Instance.DisplayException(ExceptionObject);
            }
        }

        private void ButtonAdd_Click(object Sender, EventArgs EventArgument)
        {
            try
            {
                OnButtonAddClick();
            }
            catch (Exception ExceptionObject)
            {
                BELRATIA.Common.CMessage.Instance.DisplayException(ExceptionObject);
            }
        }

        private void ButtonChange_Click(object Sender, EventArgs EventArgument)
        {
            try
            {
                OnButtonChangeClick();
            }
            catch (Exception ExceptionObject)
            {
                BELRATIA.Common.CMessage.Instance.DisplayException(ExceptionObject);
            }
        }

        private void ButtonRemove_Click(object Sender, EventArgs EventArgument)
        {
            try
            {
                OnButtonRemoveClick();
            }
            catch (Exception ExceptionObject)
            {
                BELRATIA.Common.CMessage.Instance.DisplayException(ExceptionObject);
            }
        }

        private void ButtonOk_Click(object Sender, EventArgs EventArgument)
        {
            try
            {
                OnButtonOkClick();
            }
            catch (Exception ExceptionObject)
            {
                BELRATIA.Common.CMessage.Instance.DisplayException(ExceptionObject);
            }
        }

        private void ButtonCancel_Click(object Sender, EventArgs EventArgument)
        {
            try
            {
                OnButtonCancelClick();
            }
            catch (Exception ExceptionObject)
            {
                BELRATIA.Common.CMessage.Instance.DisplayException(ExceptionObject);
            }
        }

        private void ListViewPayments_SelectedIndexChanged(object Sender, EventArgs EventArgument)
        {
            try
            {
                OnListViewPaymentsSelectedIndexChanged();
            }
            catch (Exception ExceptionObject)
            {
                BELRATIA.Common.CMessage.Instance.DisplayException(ExceptionObject);
            }
        }

        private void TextBoxAmount_KeyDown(object Sender, KeyEventArgs EventArgument)
        {
            try
            {
                OnTextBoxAmountKeyDown(EventArgument);
            }
            catch (Exception ExceptionObject)
            {
                BELRATIA.Common.CMessage.Instance.DisplayException(ExceptionObject);
            }
        }

        private void TextBoxAccount_KeyDown(object Sender, KeyEventArgs EventArgument)
        {
            try
            {
                OnTextBoxAccountKeyDown(EventArgument);
            }
            catch (Exception ExceptionObject)
            {
                BELRATIA.Common.CMessage.Instance.DisplayException(ExceptionObject);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LabelInvoice = new System.Windows.Forms.Label();
            this.TextBoxInvoice = new System.Windows.Forms.TextBox();
            this.LabelRemainingAmount = new System.Windows.Forms.Label();
            this.TextBoxRemainingAmount = new System.Windows.Forms.TextBox();
            this.ListViewPayments = new System.Windows.Forms.ListView();
            this.ColumnHeaderAccountNr = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderAccountName = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderAmount = new System.Windows.Forms.ColumnHeader();
            this.LabelAmount = new System.Windows.Forms.Label();
            this.TextBoxAmount = new System.Windows.Forms.TextBox();
            this.LabelAccount = new System.Windows.Forms.Label();
            this.TextBoxAccount = new System.Windows.Forms.TextBox();
            this.ButtonAccount = new System.Windows.Forms.Button();
            this.ButtonAdd = new System.Windows.Forms.Button();
            this.ButtonChange = new System.Windows.Forms.Button();
            this.ButtonRemove = new System.Windows.Forms.Button();
            this.LabelTotalAmount = new System.Windows.Forms.Label();
            this.TextBoxTotalAmount = new System.Windows.Forms.TextBox();
            this.ButtonOk = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LabelInvoice
            // 
            this.LabelInvoice.AutoSize = true;
            this.LabelInvoice.ForeColor = System.Drawing.Color.Blue;
            this.LabelInvoice.Location = new System.Drawing.Point(12, 15);
            this.LabelInvoice.Name = "LabelInvoice";
            this.LabelInvoice.Size = new System.Drawing.Size(46, 13);
            this.LabelInvoice.TabIndex = 0;
            this.LabelInvoice.Text = "Faktura:";
            // 
            // TextBoxInvoice
            // 
            this.TextBoxInvoice.Location = new System.Drawing.Point(80, 12);
            this.TextBoxInvoice.Name = "TextBoxInvoice";
            this.TextBoxInvoice.ReadOnly = true;
            this.TextBoxInvoice.Size = new System.Drawing.Size(100, 20);
            this.TextBoxInvoice.TabIndex = 1;
            this.TextBoxInvoice.TabStop = false;
            // 
            // LabelRemainingAmount
            // 
            this.LabelRemainingAmount.AutoSize = true;
            this.LabelRemainingAmount.ForeColor = System.Drawing.Color.Blue;
            this.LabelRemainingAmount.Location = new System.Drawing.Point(200, 15);
            this.LabelRemainingAmount.Name = "LabelRemainingAmount";
            this.LabelRemainingAmount.Size = new System.Drawing.Size(60, 13);
            this.LabelRemainingAmount.TabIndex = 2;
            this.LabelRemainingAmount.Text = "Att betala:";
            // 
            // TextBoxRemainingAmount
            // 
            this.TextBoxRemainingAmount.Location = new System.Drawing.Point(272, 12);
            this.TextBoxRemainingAmount.Name = "TextBoxRemainingAmount";
            this.TextBoxRemainingAmount.ReadOnly = true;
            this.TextBoxRemainingAmount.Size = new System.Drawing.Size(100, 20);
            this.TextBoxRemainingAmount.TabIndex = 3;
            this.TextBoxRemainingAmount.TabStop = false;
            this.TextBoxRemainingAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ListViewPayments
            // 
            this.ListViewPayments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeaderAccountNr,
            this.ColumnHeaderAccountName,
            this.ColumnHeaderAmount});
            this.ListViewPayments.FullRowSelect = true;
            this.ListViewPayments.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ListViewPayments.HideSelection = false;
            this.ListViewPayments.Location = new System.Drawing.Point(12, 42);
            this.ListViewPayments.MultiSelect = false;
            this.ListViewPayments.Name = "ListViewPayments";
            this.ListViewPayments.Size = new System.Drawing.Size(360, 150);
            this.ListViewPayments.TabIndex = 4;
            this.ListViewPayments.UseCompatibleStateImageBehavior = false;
            this.ListViewPayments.View = System.Windows.Forms.View.Details;
            this.ListViewPayments.SelectedIndexChanged += new System.EventHandler(this.ListViewPayments_SelectedIndexChanged);
            // 
            // ColumnHeaderAccountNr
            // 
            this.ColumnHeaderAccountNr.Text = "Konto";
            this.ColumnHeaderAccountNr.Width = 70;
            // 
            // ColumnHeaderAccountName
            // 
            this.ColumnHeaderAccountName.Text = "Benämning";
            this.ColumnHeaderAccountName.Width = 170;
            // 
            // ColumnHeaderAmount
            // 
            this.ColumnHeaderAmount.Text = "Belopp";
            this.ColumnHeaderAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColumnHeaderAmount.Width = 95;
            // 
            // LabelAmount
            // 
            this.LabelAmount.AutoSize = true;
            this.LabelAmount.ForeColor = System.Drawing.Color.Blue;
            this.LabelAmount.Location = new System.Drawing.Point(12, 205);
            this.LabelAmount.Name = "LabelAmount";
            this.LabelAmount.Size = new System.Drawing.Size(43, 13);
            this.LabelAmount.TabIndex = 5;
            this.LabelAmount.Text = "Belopp:";
            // 
            // TextBoxAmount
            // 
            this.TextBoxAmount.Location = new System.Drawing.Point(80, 202);
            this.TextBoxAmount.Name = "TextBoxAmount";
            this.TextBoxAmount.Size = new System.Drawing.Size(100, 20);
            this.TextBoxAmount.TabIndex = 6;
            this.TextBoxAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxAmount_KeyDown);
            // 
            // LabelAccount
            // 
            this.LabelAccount.AutoSize = true;
            this.LabelAccount.ForeColor = System.Drawing.Color.Blue;
            this.LabelAccount.Location = new System.Drawing.Point(200, 205);
            this.LabelAccount.Name = "LabelAccount";
            this.LabelAccount.Size = new System.Drawing.Size(41, 13);
            this.LabelAccount.TabIndex = 7;
            this.LabelAccount.Text = "Konto:";
            // 
            // TextBoxAccount
            // 
            this.TextBoxAccount.Location = new System.Drawing.Point(272, 202);
            this.TextBoxAccount.Name = "TextBoxAccount";
            this.TextBoxAccount.Size = new System.Drawing.Size(70, 20);
            this.TextBoxAccount.TabIndex = 8;
            this.TextBoxAccount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxAccount_KeyDown);
            // 
            // ButtonAccount
            // 
            this.ButtonAccount.Location = new System.Drawing.Point(346, 201);
            this.ButtonAccount.Name = "ButtonAccount";
            this.ButtonAccount.Size = new System.Drawing.Size(26, 22);
            this.ButtonAccount.TabIndex = 9;
            this.ButtonAccount.Text = "...";
            this.ButtonAccount.UseVisualStyleBackColor = true;
            this.ButtonAccount.Click += new System.EventHandler(this.ButtonAccount_Click);
            // 
            // ButtonAdd
            // 
            this.ButtonAdd.Location = new System.Drawing.Point(135, 232);
            this.ButtonAdd.Name = "ButtonAdd";
            this.ButtonAdd.Size = new System.Drawing.Size(75, 23);
            this.ButtonAdd.TabIndex = 10;
            this.ButtonAdd.Text = "Lägg till";
            this.ButtonAdd.UseVisualStyleBackColor = true;
            this.ButtonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
            // 
            // ButtonChange
            // 
            this.ButtonChange.Location = new System.Drawing.Point(216, 232);
            this.ButtonChange.Name = "ButtonChange";
            this.ButtonChange.Size = new System.Drawing.Size(75, 23);
            this.ButtonChange.TabIndex = 11;
            this.ButtonChange.Text = "Ändra";
            this.ButtonChange.UseVisualStyleBackColor = true;
            this.ButtonChange.Click += new System.EventHandler(this.ButtonChange_Click);
            // 
            // ButtonRemove
            // 
            this.ButtonRemove.Location = new System.Drawing.Point(297, 232);
            this.ButtonRemove.Name = "ButtonRemove";
            this.ButtonRemove.Size = new System.Drawing.Size(75, 23);
            this.ButtonRemove.TabIndex = 12;
            this.ButtonRemove.Text = "Ta bort";
            this.ButtonRemove.UseVisualStyleBackColor = true;
            this.ButtonRemove.Click += new System.EventHandler(this.ButtonRemove_Click);
            // 
            // LabelTotalAmount
            // 
            this.LabelTotalAmount.AutoSize = true;
            this.LabelTotalAmount.ForeColor = System.Drawing.Color.Blue;
            this.LabelTotalAmount.Location = new System.Drawing.Point(12, 274);
            this.LabelTotalAmount.Name = "LabelTotalAmount";
            this.LabelTotalAmount.Size = new System.Drawing.Size(69, 13);
            this.LabelTotalAmount.TabIndex = 13;
            this.LabelTotalAmount.Text = "Inbet.belopp:";
            // 
            // TextBoxTotalAmount
            // 
            this.TextBoxTotalAmount.Location = new System.Drawing.Point(80, 271);
            this.TextBoxTotalAmount.Name = "TextBoxTotalAmount";
            this.TextBoxTotalAmount.ReadOnly = true;
            this.TextBoxTotalAmount.Size = new System.Drawing.Size(100, 20);
            this.TextBoxTotalAmount.TabIndex = 14;
            this.TextBoxTotalAmount.TabStop = false;
            this.TextBoxTotalAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ButtonOk
            // 
            this.ButtonOk.Location = new System.Drawing.Point(216, 269);
            this.ButtonOk.Name = "ButtonOk";
            this.ButtonOk.Size = new System.Drawing.Size(75, 23);
            this.ButtonOk.TabIndex = 15;
            this.ButtonOk.Text = "OK";
            this.ButtonOk.UseVisualStyleBackColor = true;
            this.ButtonOk.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(297, 269);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 16;
            this.ButtonCancel.Text = "Avbryt";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // CBgMaxInvoice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(214)))), ((int)(((byte)(247)))));
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(384, 304);
            this.Controls.Add(this.LabelInvoice);
            this.Controls.Add(this.TextBoxInvoice);
            this.Controls.Add(this.LabelRemainingAmount);
            this.Controls.Add(this.TextBoxRemainingAmount);
            this.Controls.Add(this.ListViewPayments);
            this.Controls.Add(this.LabelAmount);
            this.Controls.Add(this.TextBoxAmount);
            this.Controls.Add(this.LabelAccount);
            this.Controls.Add(this.TextBoxAccount);
            this.Controls.Add(this.ButtonAccount);
            this.Controls.Add(this.ButtonAdd);
            this.Controls.Add(this.ButtonChange);
            this.Controls.Add(this.ButtonRemove);
            this.Controls.Add(this.LabelTotalAmount);
            this.Controls.Add(this.TextBoxTotalAmount);
            this.Controls.Add(this.ButtonOk);
            this.Controls.Add(this.ButtonCancel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CBgMaxInvoice";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fakturabetalning";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Label LabelInvoice;
        private TextBox TextBoxInvoice;
        private Label LabelRemainingAmount;
        private TextBox TextBoxRemainingAmount;
        private ListView ListViewPayments;
        private ColumnHeader ColumnHeaderAccountNr;
        private ColumnHeader ColumnHeaderAccountName;
        private ColumnHeader ColumnHeaderAmount;
        private Label LabelAmount;
        private TextBox TextBoxAmount;
        private Label LabelAccount;
        private TextBox TextBoxAccount;
        private Button ButtonAccount;
        private Button ButtonAdd;
        private Button ButtonChange;
        private Button ButtonRemove;
        private Label LabelTotalAmount;
        private TextBox TextBoxTotalAmount;
        private Button ButtonOk;
        private Button ButtonCancel;
    }
}
