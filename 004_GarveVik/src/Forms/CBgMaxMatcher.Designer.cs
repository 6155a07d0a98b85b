using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GarveVik.Forms
{
    internal partial class CBgMaxMatcher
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

        private void ButtonSave_Click(object Sender, EventArgs EventArgument)
        {
            try
            {
                OnButtonSaveClick();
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

        private void ComboBoxAccount_KeyDown(object Sender, KeyEventArgs EventArgument)
        {
            try
            {
                OnComboBoxAccountKeyDown(EventArgument);
            }
            catch (Exception ExceptionObject)
            {
                BELRATIA.Common.CMessage.Instance.DisplayException(ExceptionObject);
            }
        }

        private void DateTimePickerPayDate_KeyDown(object Sender, KeyEventArgs EventArgument)
        {
            try
            {
                OnDateTimePickerPayDateKeyDown(EventArgument);
            }
            catch (Exception ExceptionObject)
            {
                BELRATIA.Common.CMessage.Instance.DisplayException(ExceptionObject);
            }
        }

        private void DateTimePickerPayDate2_OnEnterPressed(object Sender, EventArgs EventArgument)
        {
            try
            {
                OnDateTimePickerPayDate2OnEnterPressed();
            }
            catch (Exception ExceptionObject)
            {
                BELRATIA.Common.CMessage.Instance.DisplayException(ExceptionObject);
            }
        }

        private void TextBoxTotalAmount_KeyDown(object Sender, KeyEventArgs EventArgument)
        {
            try
            {
                OnTextBoxTotalAmountKeyDown(EventArgument);
            }
            catch (Exception ExceptionObject)
            {
                BELRATIA.Common.CMessage.Instance.DisplayException(ExceptionObject);
            }
        }

        private void TextBoxNote_KeyDown(object Sender, KeyEventArgs EventArgument)
        {
            try
            {
                OnTextBoxNoteKeyDown(EventArgument);
            }
            catch (Exception ExceptionObject)
            {
                BELRATIA.Common.CMessage.Instance.DisplayException(ExceptionObject);
            }
        }

        private void TextBoxInvoice_KeyDown(object Sender, KeyEventArgs EventArgument)
        {
            try
            {
                OnTextBoxInvoiceKeyDown(EventArgument);
            }
            catch (Exception ExceptionObject)
            {
                BELRATIA.Common.CMessage.Instance.DisplayException(ExceptionObject);
            }
        }

        private void ComboBoxAccount_Leave(object Sender, EventArgs EventArgument)
        {
            try
            {
                OnComboBoxAccountLeave();
            }
            catch (Exception ExceptionObject)
            {
                BELRATIA.Common.CMessage.Instance.DisplayException(ExceptionObject);
            }
        }

        private void TextBoxTotalAmount_Leave(object Sender, EventArgs EventArgument)
        {
            try
            {
                OnTextBoxTotalAmountLeave();
            }
            catch (Exception ExceptionObject)
            {
                BELRATIA.Common.CMessage.Instance.DisplayException(ExceptionObject);
            }
        }

        private void ListViewInvoices_ItemActivate(object Sender, EventArgs EventArgument)
        {
            try
            {
                OnListViewInvoicesItemActivate();
            }
            catch (Exception ExceptionObject)
            {
                BELRATIA.Common.CMessage.Instance.DisplayException(ExceptionObject);
            }
        }

        private void ListViewInvoices_ItemCheck(object Sender, ItemCheckEventArgs EventArgument)
        {
            try
            {
                OnListViewInvoicesItemCheck(EventArgument);
            }
            catch (Exception ExceptionObject)
            {
                BELRATIA.Common.CMessage.Instance.DisplayException(ExceptionObject);
            }
        }

        private void ListViewInvoices_ItemChecked(object Sender, ItemCheckedEventArgs EventArgument)
        {
            try
            {
                OnListViewInvoicesItemChecked(EventArgument);
            }
            catch (Exception ExceptionObject)
            {
                BELRATIA.Common.CMessage.Instance.DisplayException(ExceptionObject);
            }
        }

        private void ListViewInvoices_MouseDown(object Sender, MouseEventArgs EventArgument)
        {
            try
            {
                OnListViewInvoicesMouseDown(EventArgument);
            }
            catch (Exception ExceptionObject)
            {
                BELRATIA.Common.CMessage.Instance.DisplayException(ExceptionObject);
            }
        }

        private void ListViewInvoices_ColumnClick(object Sender, ColumnClickEventArgs EventArgument)
        {
            try
            {
                OnListViewInvoicesColumnClick(EventArgument);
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
            this.LabelTotalAmount = new System.Windows.Forms.Label();
            this.TextBoxTotalAmount = new System.Windows.Forms.TextBox();
            this.LabelPayDate = new System.Windows.Forms.Label();
            this.DateTimePickerPayDate = new System.Windows.Forms.DateTimePicker();
            this.LabelAccount = new System.Windows.Forms.Label();
            this.ListViewInvoices = new System.Windows.Forms.ListView();
            this.ColumnHeaderInvoiceNr = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderCurrentAmount = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderAmount = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderPaidAmount = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderRemainingAmount = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderStatus = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderCustomerNr = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderCustomer = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderFallDate = new System.Windows.Forms.ColumnHeader();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonSave = new System.Windows.Forms.Button();
            this.ComboBoxAccount = new System.Windows.Forms.ComboBox();
            this.ButtonAccount = new System.Windows.Forms.Button();
            this.LabelNote = new System.Windows.Forms.Label();
            this.TextBoxNote = new System.Windows.Forms.TextBox();
            this.LabelTotalAmountCurrency = new System.Windows.Forms.Label();
            this.LabelAcquiredAmount = new System.Windows.Forms.Label();
            this.TextBoxAcquiredAmount = new System.Windows.Forms.TextBox();
            this.LabelAcquiredAmountCurrency = new System.Windows.Forms.Label();
            this.TextBoxInvoice = new System.Windows.Forms.TextBox();
            this.LabelInvoice = new System.Windows.Forms.Label();
            this.TableLayoutPanelHeader = new System.Windows.Forms.TableLayoutPanel();
            this.PanelAccount = new System.Windows.Forms.Panel();
            this.PanelPayDate = new System.Windows.Forms.Panel();
            this.PanelTotalAmount = new System.Windows.Forms.Panel();
            this.PanelNote = new System.Windows.Forms.Panel();
            this.PanelInvoice = new System.Windows.Forms.Panel();
            this.PanelAcquiredAmount = new System.Windows.Forms.Panel();
            this.DateTimePickerPayDate2 = new GarveVik.Controls.CDateTimePicker();
            this.TableLayoutPanelHeader.SuspendLayout();
            this.PanelAccount.SuspendLayout();
            this.PanelPayDate.SuspendLayout();
            this.PanelTotalAmount.SuspendLayout();
            this.PanelNote.SuspendLayout();
            this.PanelInvoice.SuspendLayout();
            this.PanelAcquiredAmount.SuspendLayout();
            this.SuspendLayout();
            // 
            // LabelTotalAmount
            // 
            this.LabelTotalAmount.AutoSize = true;
            this.LabelTotalAmount.ForeColor = System.Drawing.Color.Blue;
            this.LabelTotalAmount.Location = new System.Drawing.Point(0, 0);
            this.LabelTotalAmount.Margin = new System.Windows.Forms.Padding(0);
            this.LabelTotalAmount.Name = "LabelTotalAmount";
            this.LabelTotalAmount.Size = new System.Drawing.Size(66, 13);
            this.LabelTotalAmount.TabIndex = 0;
            this.LabelTotalAmount.Text = "Totalbelopp:";
            // 
            // TextBoxTotalAmount
            // 
            this.TextBoxTotalAmount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBoxTotalAmount.Location = new System.Drawing.Point(3, 17);
            this.TextBoxTotalAmount.Name = "TextBoxTotalAmount";
            this.TextBoxTotalAmount.Size = new System.Drawing.Size(116, 20);
            this.TextBoxTotalAmount.TabIndex = 1;
            this.TextBoxTotalAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxTotalAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxTotalAmount_KeyDown);
            this.TextBoxTotalAmount.Leave += new System.EventHandler(this.TextBoxTotalAmount_Leave);
            // 
            // LabelPayDate
            // 
            this.LabelPayDate.AutoSize = true;
            this.LabelPayDate.ForeColor = System.Drawing.Color.Blue;
            this.LabelPayDate.Location = new System.Drawing.Point(0, 0);
            this.LabelPayDate.Margin = new System.Windows.Forms.Padding(0);
            this.LabelPayDate.Name = "LabelPayDate";
            this.LabelPayDate.Size = new System.Drawing.Size(63, 13);
            this.LabelPayDate.TabIndex = 0;
            this.LabelPayDate.Text = "Betaldatum:";
            // 
            // DateTimePickerPayDate
            // 
            this.DateTimePickerPayDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.DateTimePickerPayDate.Location = new System.Drawing.Point(66, 4);
            this.DateTimePickerPayDate.Name = "DateTimePickerPayDate";
            this.DateTimePickerPayDate.Size = new System.Drawing.Size(160, 20);
            this.DateTimePickerPayDate.TabIndex = 1;
            this.DateTimePickerPayDate.Visible = false;
            this.DateTimePickerPayDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DateTimePickerPayDate_KeyDown);
            // 
            // LabelAccount
            // 
            this.LabelAccount.AutoSize = true;
            this.LabelAccount.ForeColor = System.Drawing.Color.Blue;
            this.LabelAccount.Location = new System.Drawing.Point(0, 0);
            this.LabelAccount.Margin = new System.Windows.Forms.Padding(0);
            this.LabelAccount.Name = "LabelAccount";
            this.LabelAccount.Size = new System.Drawing.Size(78, 13);
            this.LabelAccount.TabIndex = 0;
            this.LabelAccount.Text = "Betalsättkonto:";
            // 
            // ListViewInvoices
            // 
            this.ListViewInvoices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ListViewInvoices.CheckBoxes = true;
            this.ListViewInvoices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeaderInvoiceNr,
            this.ColumnHeaderCurrentAmount,
            this.ColumnHeaderAmount,
            this.ColumnHeaderPaidAmount,
            this.ColumnHeaderRemainingAmount,
            this.ColumnHeaderStatus,
            this.ColumnHeaderCustomerNr,
            this.ColumnHeaderCustomer,
            this.ColumnHeaderFallDate});
            this.ListViewInvoices.FullRowSelect = true;
            this.ListViewInvoices.HideSelection = false;
            this.ListViewInvoices.Location = new System.Drawing.Point(12, 102);
            this.ListViewInvoices.MultiSelect = false;
            this.ListViewInvoices.Name = "ListViewInvoices";
            this.ListViewInvoices.Size = new System.Drawing.Size(770, 375);
            this.ListViewInvoices.TabIndex = 1;
            this.ListViewInvoices.UseCompatibleStateImageBehavior = false;
            this.ListViewInvoices.View = System.Windows.Forms.View.Details;
            this.ListViewInvoices.ItemActivate += new System.EventHandler(this.ListViewInvoices_ItemActivate);
            this.ListViewInvoices.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.ListViewInvoices_ItemChecked);
            this.ListViewInvoices.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ListViewInvoices_ItemCheck);
            this.ListViewInvoices.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ListViewInvoices_ColumnClick);
            this.ListViewInvoices.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ListViewInvoices_MouseDown);
            // 
            // ColumnHeaderInvoiceNr
            // 
            this.ColumnHeaderInvoiceNr.Text = "Nr";
            this.ColumnHeaderInvoiceNr.Width = 65;
            // 
            // ColumnHeaderCurrentAmount
            // 
            this.ColumnHeaderCurrentAmount.Text = "Inbet (kr)";
            this.ColumnHeaderCurrentAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColumnHeaderCurrentAmount.Width = 75;
            // 
            // ColumnHeaderAmount
            // 
            this.ColumnHeaderAmount.Text = "Belopp (kr)";
            this.ColumnHeaderAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColumnHeaderAmount.Width = 75;
            // 
            // ColumnHeaderPaidAmount
            // 
            this.ColumnHeaderPaidAmount.Text = "Betalat (kr)";
            this.ColumnHeaderPaidAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColumnHeaderPaidAmount.Width = 75;
            // 
            // ColumnHeaderRemainingAmount
            // 
            this.ColumnHeaderRemainingAmount.Text = "Kvar (kr)";
            this.ColumnHeaderRemainingAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColumnHeaderRemainingAmount.Width = 75;
            // 
            // ColumnHeaderStatus
            // 
            this.ColumnHeaderStatus.Text = "Status";
            this.ColumnHeaderStatus.Width = 65;
            // 
            // ColumnHeaderCustomerNr
            // 
            this.ColumnHeaderCustomerNr.Text = "Kundnr";
            this.ColumnHeaderCustomerNr.Width = 75;
            // 
            // ColumnHeaderCustomer
            // 
            this.ColumnHeaderCustomer.Text = "Kund";
            this.ColumnHeaderCustomer.Width = 165;
            // 
            // ColumnHeaderFallDate
            // 
            this.ColumnHeaderFallDate.Text = "Förfallodag";
            this.ColumnHeaderFallDate.Width = 75;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.Location = new System.Drawing.Point(707, 483);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 3;
            this.ButtonCancel.Text = "Avbryt";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // ButtonSave
            // 
            this.ButtonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonSave.Location = new System.Drawing.Point(626, 483);
            this.ButtonSave.Name = "ButtonSave";
            this.ButtonSave.Size = new System.Drawing.Size(75, 23);
            this.ButtonSave.TabIndex = 2;
            this.ButtonSave.Text = "Spara";
            this.ButtonSave.UseVisualStyleBackColor = true;
            this.ButtonSave.Click += new System.EventHandler(this.ButtonSave_Click);
            // 
            // ComboBoxAccount
            // 
            this.ComboBoxAccount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ComboBoxAccount.FormattingEnabled = true;
            this.ComboBoxAccount.Location = new System.Drawing.Point(3, 16);
            this.ComboBoxAccount.Name = "ComboBoxAccount";
            this.ComboBoxAccount.Size = new System.Drawing.Size(296, 21);
            this.ComboBoxAccount.TabIndex = 1;
            this.ComboBoxAccount.Leave += new System.EventHandler(this.ComboBoxAccount_Leave);
            this.ComboBoxAccount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBoxAccount_KeyDown);
            // 
            // ButtonAccount
            // 
            this.ButtonAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonAccount.Location = new System.Drawing.Point(305, 14);
            this.ButtonAccount.Name = "ButtonAccount";
            this.ButtonAccount.Size = new System.Drawing.Size(75, 23);
            this.ButtonAccount.TabIndex = 2;
            this.ButtonAccount.Text = "Välj";
            this.ButtonAccount.UseVisualStyleBackColor = true;
            this.ButtonAccount.Click += new System.EventHandler(this.ButtonAccount_Click);
            // 
            // LabelNote
            // 
            this.LabelNote.AutoSize = true;
            this.LabelNote.ForeColor = System.Drawing.Color.Blue;
            this.LabelNote.Location = new System.Drawing.Point(0, 0);
            this.LabelNote.Margin = new System.Windows.Forms.Padding(0);
            this.LabelNote.Name = "LabelNote";
            this.LabelNote.Size = new System.Drawing.Size(64, 13);
            this.LabelNote.TabIndex = 0;
            this.LabelNote.Text = "Anteckning:";
            // 
            // TextBoxNote
            // 
            this.TextBoxNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBoxNote.Location = new System.Drawing.Point(3, 18);
            this.TextBoxNote.Name = "TextBoxNote";
            this.TextBoxNote.Size = new System.Drawing.Size(377, 20);
            this.TextBoxNote.TabIndex = 1;
            this.TextBoxNote.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxNote_KeyDown);
            // 
            // LabelTotalAmountCurrency
            // 
            this.LabelTotalAmountCurrency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.LabelTotalAmountCurrency.AutoSize = true;
            this.LabelTotalAmountCurrency.Location = new System.Drawing.Point(125, 20);
            this.LabelTotalAmountCurrency.Name = "LabelTotalAmountCurrency";
            this.LabelTotalAmountCurrency.Size = new System.Drawing.Size(16, 13);
            this.LabelTotalAmountCurrency.TabIndex = 5;
            this.LabelTotalAmountCurrency.Text = "kr";
            // 
            // LabelAcquiredAmount
            // 
            this.LabelAcquiredAmount.AutoSize = true;
            this.LabelAcquiredAmount.ForeColor = System.Drawing.Color.Blue;
            this.LabelAcquiredAmount.Location = new System.Drawing.Point(0, 0);
            this.LabelAcquiredAmount.Margin = new System.Windows.Forms.Padding(0);
            this.LabelAcquiredAmount.Name = "LabelAcquiredAmount";
            this.LabelAcquiredAmount.Size = new System.Drawing.Size(69, 13);
            this.LabelAcquiredAmount.TabIndex = 0;
            this.LabelAcquiredAmount.Text = "Inbet.belopp:";
            // 
            // TextBoxAcquiredAmount
            // 
            this.TextBoxAcquiredAmount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBoxAcquiredAmount.Location = new System.Drawing.Point(3, 18);
            this.TextBoxAcquiredAmount.Name = "TextBoxAcquiredAmount";
            this.TextBoxAcquiredAmount.ReadOnly = true;
            this.TextBoxAcquiredAmount.Size = new System.Drawing.Size(116, 20);
            this.TextBoxAcquiredAmount.TabIndex = 1;
            this.TextBoxAcquiredAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // LabelAcquiredAmountCurrency
            // 
            this.LabelAcquiredAmountCurrency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.LabelAcquiredAmountCurrency.AutoSize = true;
            this.LabelAcquiredAmountCurrency.Location = new System.Drawing.Point(125, 21);
            this.LabelAcquiredAmountCurrency.Name = "LabelAcquiredAmountCurrency";
            this.LabelAcquiredAmountCurrency.Size = new System.Drawing.Size(16, 13);
            this.LabelAcquiredAmountCurrency.TabIndex = 8;
            this.LabelAcquiredAmountCurrency.Text = "kr";
            // 
            // TextBoxInvoice
            // 
            this.TextBoxInvoice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBoxInvoice.Location = new System.Drawing.Point(3, 18);
            this.TextBoxInvoice.Name = "TextBoxInvoice";
            this.TextBoxInvoice.Size = new System.Drawing.Size(223, 20);
            this.TextBoxInvoice.TabIndex = 1;
            this.TextBoxInvoice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxInvoice_KeyDown);
            // 
            // LabelInvoice
            // 
            this.LabelInvoice.AutoSize = true;
            this.LabelInvoice.ForeColor = System.Drawing.Color.Blue;
            this.LabelInvoice.Location = new System.Drawing.Point(0, 0);
            this.LabelInvoice.Margin = new System.Windows.Forms.Padding(0);
            this.LabelInvoice.Name = "LabelInvoice";
            this.LabelInvoice.Size = new System.Drawing.Size(46, 13);
            this.LabelInvoice.TabIndex = 0;
            this.LabelInvoice.Text = "Faktura:";
            // 
            // TableLayoutPanelHeader
            // 
            this.TableLayoutPanelHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TableLayoutPanelHeader.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.TableLayoutPanelHeader.ColumnCount = 3;
            this.TableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.TableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.TableLayoutPanelHeader.Controls.Add(this.PanelAccount, 0, 0);
            this.TableLayoutPanelHeader.Controls.Add(this.PanelPayDate, 1, 0);
            this.TableLayoutPanelHeader.Controls.Add(this.PanelTotalAmount, 2, 0);
            this.TableLayoutPanelHeader.Controls.Add(this.PanelNote, 0, 1);
            this.TableLayoutPanelHeader.Controls.Add(this.PanelInvoice, 1, 1);
            this.TableLayoutPanelHeader.Controls.Add(this.PanelAcquiredAmount, 2, 1);
            this.TableLayoutPanelHeader.Location = new System.Drawing.Point(12, 12);
            this.TableLayoutPanelHeader.Name = "TableLayoutPanelHeader";
            this.TableLayoutPanelHeader.RowCount = 2;
            this.TableLayoutPanelHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TableLayoutPanelHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TableLayoutPanelHeader.Size = new System.Drawing.Size(770, 84);
            this.TableLayoutPanelHeader.TabIndex = 0;
            // 
            // PanelAccount
            // 
            this.PanelAccount.BackColor = System.Drawing.Color.White;
            this.PanelAccount.Controls.Add(this.LabelAccount);
            this.PanelAccount.Controls.Add(this.ComboBoxAccount);
            this.PanelAccount.Controls.Add(this.ButtonAccount);
            this.PanelAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelAccount.Location = new System.Drawing.Point(1, 1);
            this.PanelAccount.Margin = new System.Windows.Forms.Padding(0);
            this.PanelAccount.Name = "PanelAccount";
            this.PanelAccount.Size = new System.Drawing.Size(383, 40);
            this.PanelAccount.TabIndex = 0;
            // 
            // PanelPayDate
            // 
            this.PanelPayDate.BackColor = System.Drawing.Color.White;
            this.PanelPayDate.Controls.Add(this.DateTimePickerPayDate2);
            this.PanelPayDate.Controls.Add(this.LabelPayDate);
            this.PanelPayDate.Controls.Add(this.DateTimePickerPayDate);
            this.PanelPayDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelPayDate.Location = new System.Drawing.Point(385, 1);
            this.PanelPayDate.Margin = new System.Windows.Forms.Padding(0);
            this.PanelPayDate.Name = "PanelPayDate";
            this.PanelPayDate.Size = new System.Drawing.Size(229, 40);
            this.PanelPayDate.TabIndex = 1;
            // 
            // PanelTotalAmount
            // 
            this.PanelTotalAmount.BackColor = System.Drawing.Color.White;
            this.PanelTotalAmount.Controls.Add(this.LabelTotalAmount);
            this.PanelTotalAmount.Controls.Add(this.TextBoxTotalAmount);
            this.PanelTotalAmount.Controls.Add(this.LabelTotalAmountCurrency);
            this.PanelTotalAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelTotalAmount.Location = new System.Drawing.Point(615, 1);
            this.PanelTotalAmount.Margin = new System.Windows.Forms.Padding(0);
            this.PanelTotalAmount.Name = "PanelTotalAmount";
            this.PanelTotalAmount.Size = new System.Drawing.Size(154, 40);
            this.PanelTotalAmount.TabIndex = 2;
            // 
            // PanelNote
            // 
            this.PanelNote.BackColor = System.Drawing.Color.White;
            this.PanelNote.Controls.Add(this.LabelNote);
            this.PanelNote.Controls.Add(this.TextBoxNote);
            this.PanelNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelNote.Location = new System.Drawing.Point(1, 42);
            this.PanelNote.Margin = new System.Windows.Forms.Padding(0);
            this.PanelNote.Name = "PanelNote";
            this.PanelNote.Size = new System.Drawing.Size(383, 41);
            this.PanelNote.TabIndex = 3;
            // 
            // PanelInvoice
            // 
            this.PanelInvoice.BackColor = System.Drawing.Color.White;
            this.PanelInvoice.Controls.Add(this.LabelInvoice);
            this.PanelInvoice.Controls.Add(this.TextBoxInvoice);
            this.PanelInvoice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelInvoice.Location = new System.Drawing.Point(385, 42);
            this.PanelInvoice.Margin = new System.Windows.Forms.Padding(0);
            this.PanelInvoice.Name = "PanelInvoice";
            this.PanelInvoice.Size = new System.Drawing.Size(229, 41);
            this.PanelInvoice.TabIndex = 4;
            // 
            // PanelAcquiredAmount
            // 
            this.PanelAcquiredAmount.BackColor = System.Drawing.Color.LemonChiffon;
            this.PanelAcquiredAmount.Controls.Add(this.LabelAcquiredAmount);
            this.PanelAcquiredAmount.Controls.Add(this.TextBoxAcquiredAmount);
            this.PanelAcquiredAmount.Controls.Add(this.LabelAcquiredAmountCurrency);
            this.PanelAcquiredAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelAcquiredAmount.Location = new System.Drawing.Point(615, 42);
            this.PanelAcquiredAmount.Margin = new System.Windows.Forms.Padding(0);
            this.PanelAcquiredAmount.Name = "PanelAcquiredAmount";
            this.PanelAcquiredAmount.Size = new System.Drawing.Size(154, 41);
            this.PanelAcquiredAmount.TabIndex = 5;
            // 
            // DateTimePickerPayDate2
            // 
            this.DateTimePickerPayDate2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DateTimePickerPayDate2.Location = new System.Drawing.Point(3, 14);
            this.DateTimePickerPayDate2.MaximumSize = new System.Drawing.Size(100000, 24);
            this.DateTimePickerPayDate2.MinimumSize = new System.Drawing.Size(0, 24);
            this.DateTimePickerPayDate2.Name = "DateTimePickerPayDate2";
            this.DateTimePickerPayDate2.Size = new System.Drawing.Size(223, 24);
            this.DateTimePickerPayDate2.TabIndex = 2;
            this.DateTimePickerPayDate2.Value = new System.DateTime(((long)(0)));
            this.DateTimePickerPayDate2.OnEnterPressed += new System.EventHandler(this.DateTimePickerPayDate2_OnEnterPressed);
            // 
            // CBgMaxMatcher
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(214)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(794, 518);
            this.Controls.Add(this.TableLayoutPanelHeader);
            this.Controls.Add(this.ButtonSave);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ListViewInvoices);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CBgMaxMatcher";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Matcha fakturor";
            this.TableLayoutPanelHeader.ResumeLayout(false);
            this.PanelAccount.ResumeLayout(false);
            this.PanelAccount.PerformLayout();
            this.PanelPayDate.ResumeLayout(false);
            this.PanelPayDate.PerformLayout();
            this.PanelTotalAmount.ResumeLayout(false);
            this.PanelTotalAmount.PerformLayout();
            this.PanelNote.ResumeLayout(false);
            this.PanelNote.PerformLayout();
            this.PanelInvoice.ResumeLayout(false);
            this.PanelInvoice.PerformLayout();
            this.PanelAcquiredAmount.ResumeLayout(false);
            this.PanelAcquiredAmount.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Label LabelTotalAmount;
        private TextBox TextBoxTotalAmount;
        private Label LabelPayDate;
        private DateTimePicker DateTimePickerPayDate;
        private decimal AcquiredAmount = (decimal) 0.0;
        private int DefaultInAccountNr = -1;
        private string DefaultInAccountName = "";
        private int DefaultOutAccountNr = -1;
        private string DefaultOutAccountName = "";
        private Label LabelAccount;
        private ListView ListViewInvoices;
        private Button ButtonCancel;
        private Button ButtonSave;
        private ComboBox ComboBoxAccount;
        private ColumnHeader ColumnHeaderInvoiceNr;
        private Button ButtonAccount;
        private ColumnHeader ColumnHeaderAmount;
        private ColumnHeader ColumnHeaderPaidAmount;
        private ColumnHeader ColumnHeaderRemainingAmount;
        private ColumnHeader ColumnHeaderCurrentAmount;
        private ColumnHeader ColumnHeaderCustomerNr;
        private ColumnHeader ColumnHeaderCustomer;
        private ColumnHeader ColumnHeaderFallDate;
        private ColumnHeader ColumnHeaderStatus;
        private Label LabelNote;
        private TextBox TextBoxNote;
        private Label LabelTotalAmountCurrency;
        private Label LabelAcquiredAmount;
        private TextBox TextBoxAcquiredAmount;
        private Label LabelAcquiredAmountCurrency;
        private TextBox TextBoxInvoice;
        private Label LabelInvoice;
        private TableLayoutPanel TableLayoutPanelHeader;
        private Panel PanelAccount;
        private Panel PanelPayDate;
        private Panel PanelTotalAmount;
        private Panel PanelNote;
        private Panel PanelInvoice;
        private Panel PanelAcquiredAmount;
        private Controls.CDateTimePicker DateTimePickerPayDate2;
    }
}
