namespace GarveVik.Forms
{
    partial class CInventoryOLD
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ButtonOk = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.DataGridViewInventory = new System.Windows.Forms.DataGridView();
            this.ButtonPrint = new System.Windows.Forms.Button();
            this.ButtonNullify = new System.Windows.Forms.Button();
            this.ButtonSearch = new System.Windows.Forms.Button();
            this.LabelFilter = new System.Windows.Forms.Label();
            this.LabelLimit = new System.Windows.Forms.Label();
            this.ComboBoxLimit = new System.Windows.Forms.ComboBox();
            this.TextBoxFilter = new System.Windows.Forms.TextBox();
            this.LabelWarning = new System.Windows.Forms.Label();
            this.DateTimePickerDate = new System.Windows.Forms.DateTimePicker();
            this.MaskedTextBoxTime = new System.Windows.Forms.MaskedTextBox();
            this.ColumnNr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPreviousAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnReason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewInventory)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonOk
            // 
            this.ButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOk.Location = new System.Drawing.Point(651, 513);
            this.ButtonOk.Name = "ButtonOk";
            this.ButtonOk.Size = new System.Drawing.Size(75, 23);
            this.ButtonOk.TabIndex = 11;
            this.ButtonOk.Text = "OK";
            this.ButtonOk.UseVisualStyleBackColor = true;
            this.ButtonOk.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.Location = new System.Drawing.Point(732, 513);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 12;
            this.ButtonCancel.Text = "Avbryt";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // DataGridViewInventory
            // 
            this.DataGridViewInventory.AllowUserToAddRows = false;
            this.DataGridViewInventory.AllowUserToDeleteRows = false;
            this.DataGridViewInventory.AllowUserToResizeRows = false;
            this.DataGridViewInventory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DataGridViewInventory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridViewInventory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnNr,
            this.ColumnName,
            this.ColumnPreviousAmount,
            this.ColumnAmount,
            this.ColumnReason});
            this.DataGridViewInventory.Location = new System.Drawing.Point(12, 41);
            this.DataGridViewInventory.Name = "DataGridViewInventory";
            this.DataGridViewInventory.Size = new System.Drawing.Size(795, 466);
            this.DataGridViewInventory.TabIndex = 2;
            this.DataGridViewInventory.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DataGridViewInventory_DataError);
            // 
            // ButtonPrint
            // 
            this.ButtonPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ButtonPrint.Location = new System.Drawing.Point(12, 513);
            this.ButtonPrint.Name = "ButtonPrint";
            this.ButtonPrint.Size = new System.Drawing.Size(103, 23);
            this.ButtonPrint.TabIndex = 8;
            this.ButtonPrint.Text = "Skriv ut lista";
            this.ButtonPrint.UseVisualStyleBackColor = true;
            this.ButtonPrint.Click += new System.EventHandler(this.ButtonPrint_Click);
            // 
            // ButtonNullify
            // 
            this.ButtonNullify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ButtonNullify.Location = new System.Drawing.Point(121, 513);
            this.ButtonNullify.Name = "ButtonNullify";
            this.ButtonNullify.Size = new System.Drawing.Size(103, 23);
            this.ButtonNullify.TabIndex = 9;
            this.ButtonNullify.Text = "Nollställ alla";
            this.ButtonNullify.UseVisualStyleBackColor = true;
            this.ButtonNullify.Click += new System.EventHandler(this.ButtonNullify_Click);
            // 
            // ButtonSearch
            // 
            this.ButtonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonSearch.Location = new System.Drawing.Point(508, 10);
            this.ButtonSearch.Name = "ButtonSearch";
            this.ButtonSearch.Size = new System.Drawing.Size(75, 23);
            this.ButtonSearch.TabIndex = 5;
            this.ButtonSearch.Text = "Sök";
            this.ButtonSearch.UseVisualStyleBackColor = true;
            this.ButtonSearch.Click += new System.EventHandler(this.ButtonSearch_Click);
            // 
            // LabelFilter
            // 
            this.LabelFilter.AutoSize = true;
            this.LabelFilter.Location = new System.Drawing.Point(12, 15);
            this.LabelFilter.Name = "LabelFilter";
            this.LabelFilter.Size = new System.Drawing.Size(124, 13);
            this.LabelFilter.TabIndex = 0;
            this.LabelFilter.Text = "Sökfilter (nr, artikel, etc.):";
            // 
            // LabelLimit
            // 
            this.LabelLimit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LabelLimit.AutoSize = true;
            this.LabelLimit.Location = new System.Drawing.Point(365, 15);
            this.LabelLimit.Name = "LabelLimit";
            this.LabelLimit.Size = new System.Drawing.Size(56, 13);
            this.LabelLimit.TabIndex = 3;
            this.LabelLimit.Text = "Max antal:";
            // 
            // ComboBoxLimit
            // 
            this.ComboBoxLimit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ComboBoxLimit.FormattingEnabled = true;
            this.ComboBoxLimit.Location = new System.Drawing.Point(427, 11);
            this.ComboBoxLimit.Name = "ComboBoxLimit";
            this.ComboBoxLimit.Size = new System.Drawing.Size(75, 21);
            this.ComboBoxLimit.TabIndex = 4;
            this.ComboBoxLimit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBoxLimit_KeyDown);
            // 
            // TextBoxFilter
            // 
            this.TextBoxFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBoxFilter.Location = new System.Drawing.Point(142, 12);
            this.TextBoxFilter.Name = "TextBoxFilter";
            this.TextBoxFilter.Size = new System.Drawing.Size(217, 20);
            this.TextBoxFilter.TabIndex = 1;
            this.TextBoxFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxFilter_KeyDown);
            // 
            // LabelWarning
            // 
            this.LabelWarning.AutoSize = true;
            this.LabelWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelWarning.ForeColor = System.Drawing.Color.Red;
            this.LabelWarning.Location = new System.Drawing.Point(230, 518);
            this.LabelWarning.Name = "LabelWarning";
            this.LabelWarning.Size = new System.Drawing.Size(254, 13);
            this.LabelWarning.TabIndex = 10;
            this.LabelWarning.Text = "Det kan finnas fler artiklar än de som visas!";
            this.LabelWarning.Visible = false;
            // 
            // DateTimePickerDate
            // 
            this.DateTimePickerDate.Location = new System.Drawing.Point(589, 10);
            this.DateTimePickerDate.Name = "DateTimePickerDate";
            this.DateTimePickerDate.Size = new System.Drawing.Size(171, 20);
            this.DateTimePickerDate.TabIndex = 6;
            // 
            // MaskedTextBoxTime
            // 
            this.MaskedTextBoxTime.Location = new System.Drawing.Point(766, 11);
            this.MaskedTextBoxTime.Mask = "00:00";
            this.MaskedTextBoxTime.Name = "MaskedTextBoxTime";
            this.MaskedTextBoxTime.Size = new System.Drawing.Size(41, 20);
            this.MaskedTextBoxTime.TabIndex = 7;
            // 
            // ColumnNr
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ColumnNr.DefaultCellStyle = dataGridViewCellStyle1;
            this.ColumnNr.HeaderText = "Nr";
            this.ColumnNr.Name = "ColumnNr";
            this.ColumnNr.ReadOnly = true;
            this.ColumnNr.Width = 75;
            // 
            // ColumnName
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ColumnName.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColumnName.HeaderText = "Artikel";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            this.ColumnName.Width = 175;
            // 
            // ColumnPreviousAmount
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ColumnPreviousAmount.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColumnPreviousAmount.HeaderText = "Lagersaldo";
            this.ColumnPreviousAmount.Name = "ColumnPreviousAmount";
            this.ColumnPreviousAmount.ReadOnly = true;
            this.ColumnPreviousAmount.Width = 80;
            // 
            // ColumnAmount
            // 
            this.ColumnAmount.HeaderText = "Nytt lagersaldo";
            this.ColumnAmount.Name = "ColumnAmount";
            // 
            // ColumnReason
            // 
            this.ColumnReason.HeaderText = "Notering";
            this.ColumnReason.Name = "ColumnReason";
            this.ColumnReason.Width = 290;
            // 
            // CInventoryOLD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(819, 548);
            this.Controls.Add(this.MaskedTextBoxTime);
            this.Controls.Add(this.DateTimePickerDate);
            this.Controls.Add(this.LabelWarning);
            this.Controls.Add(this.TextBoxFilter);
            this.Controls.Add(this.ComboBoxLimit);
            this.Controls.Add(this.LabelLimit);
            this.Controls.Add(this.LabelFilter);
            this.Controls.Add(this.ButtonSearch);
            this.Controls.Add(this.ButtonNullify);
            this.Controls.Add(this.ButtonPrint);
            this.Controls.Add(this.DataGridViewInventory);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOk);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CInventoryOLD";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Inventering";
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewInventory)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button ButtonOk;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.DataGridView DataGridViewInventory;
        private System.Windows.Forms.Button ButtonPrint;
        private System.Windows.Forms.Button ButtonNullify;
        private System.Windows.Forms.Button ButtonSearch;
        private System.Windows.Forms.Label LabelFilter;
        private System.Windows.Forms.Label LabelLimit;
        private System.Windows.Forms.ComboBox ComboBoxLimit;
        private System.Windows.Forms.TextBox TextBoxFilter;
        private System.Windows.Forms.Label LabelWarning;
        private System.Windows.Forms.DateTimePicker DateTimePickerDate;
        private System.Windows.Forms.MaskedTextBox MaskedTextBoxTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNr;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPreviousAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnReason;
    }
}
