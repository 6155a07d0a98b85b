using System;
using System.Windows.Forms;

namespace GarveVik.Forms
{
    internal partial class CExcelReport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private void ButtonOpen_Click(object Sender, EventArgs EventArgument)
        {
            try
            {
                OnButtonOpenClick();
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

        private void ButtonClose_Click(object Sender, EventArgs EventArgument)
        {
            try
            {
                OnButtonCloseClick();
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
            this.LabelReport = new System.Windows.Forms.Label();
            this.ComboBoxReport = new System.Windows.Forms.ComboBox();
            this.GroupBoxFilter = new System.Windows.Forms.GroupBox();
            this.LabelArticleNr = new System.Windows.Forms.Label();
            this.TextBoxArticleNr = new System.Windows.Forms.TextBox();
            this.LabelFromDate = new System.Windows.Forms.Label();
            this.DateTimePickerFromDate = new System.Windows.Forms.DateTimePicker();
            this.LabelToDate = new System.Windows.Forms.Label();
            this.DateTimePickerToDate = new System.Windows.Forms.DateTimePicker();
            this.ButtonOpen = new System.Windows.Forms.Button();
            this.ButtonSave = new System.Windows.Forms.Button();
            this.ButtonClose = new System.Windows.Forms.Button();
            this.GroupBoxFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // LabelReport
            // 
            this.LabelReport.AutoSize = true;
            this.LabelReport.Location = new System.Drawing.Point(12, 15);
            this.LabelReport.Name = "LabelReport";
            this.LabelReport.Size = new System.Drawing.Size(48, 13);
            this.LabelReport.TabIndex = 0;
            this.LabelReport.Text = "Rapport:";
            // 
            // ComboBoxReport
            // 
            this.ComboBoxReport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxReport.FormattingEnabled = true;
            this.ComboBoxReport.Location = new System.Drawing.Point(100, 12);
            this.ComboBoxReport.Name = "ComboBoxReport";
            this.ComboBoxReport.Size = new System.Drawing.Size(220, 21);
            this.ComboBoxReport.TabIndex = 1;
            // 
            // GroupBoxFilter
            // 
            this.GroupBoxFilter.Controls.Add(this.LabelArticleNr);
            this.GroupBoxFilter.Controls.Add(this.TextBoxArticleNr);
            this.GroupBoxFilter.Controls.Add(this.LabelFromDate);
            this.GroupBoxFilter.Controls.Add(this.DateTimePickerFromDate);
            this.GroupBoxFilter.Controls.Add(this.LabelToDate);
            this.GroupBoxFilter.Controls.Add(this.DateTimePickerToDate);
            this.GroupBoxFilter.Location = new System.Drawing.Point(12, 45);
            this.GroupBoxFilter.Name = "GroupBoxFilter";
            this.GroupBoxFilter.Size = new System.Drawing.Size(308, 105);
            this.GroupBoxFilter.TabIndex = 2;
            this.GroupBoxFilter.TabStop = false;
            this.GroupBoxFilter.Text = "Filter";
            // 
            // LabelArticleNr
            // 
            this.LabelArticleNr.AutoSize = true;
            this.LabelArticleNr.Location = new System.Drawing.Point(6, 22);
            this.LabelArticleNr.Name = "LabelArticleNr";
            this.LabelArticleNr.Size = new System.Drawing.Size(39, 13);
            this.LabelArticleNr.TabIndex = 0;
            this.LabelArticleNr.Text = "Art nr:";
            // 
            // TextBoxArticleNr
            // 
            this.TextBoxArticleNr.Location = new System.Drawing.Point(100, 19);
            this.TextBoxArticleNr.Name = "TextBoxArticleNr";
            this.TextBoxArticleNr.Size = new System.Drawing.Size(196, 20);
            this.TextBoxArticleNr.TabIndex = 1;
            // 
            // LabelFromDate
            // 
            this.LabelFromDate.AutoSize = true;
            this.LabelFromDate.Location = new System.Drawing.Point(6, 48);
            this.LabelFromDate.Name = "LabelFromDate";
            this.LabelFromDate.Size = new System.Drawing.Size(76, 13);
            this.LabelFromDate.TabIndex = 2;
            this.LabelFromDate.Text = "Fr.o.m. datum:";
            // 
            // DateTimePickerFromDate
            // 
            this.DateTimePickerFromDate.CustomFormat = "yyyy-MM-dd";
            this.DateTimePickerFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DateTimePickerFromDate.Location = new System.Drawing.Point(100, 45);
            this.DateTimePickerFromDate.Name = "DateTimePickerFromDate";
            this.DateTimePickerFromDate.ShowCheckBox = true;
            this.DateTimePickerFromDate.Size = new System.Drawing.Size(196, 20);
            this.DateTimePickerFromDate.TabIndex = 3;
            // 
            // LabelToDate
            // 
            this.LabelToDate.AutoSize = true;
            this.LabelToDate.Location = new System.Drawing.Point(6, 74);
            this.LabelToDate.Name = "LabelToDate";
            this.LabelToDate.Size = new System.Drawing.Size(74, 13);
            this.LabelToDate.TabIndex = 4;
            this.LabelToDate.Text = "T.o.m. datum:";
            // 
            // DateTimePickerToDate
            // 
            this.DateTimePickerToDate.CustomFormat = "yyyy-MM-dd";
            this.DateTimePickerToDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DateTimePickerToDate.Location = new System.Drawing.Point(100, 71);
            this.DateTimePickerToDate.Name = "DateTimePickerToDate";
            this.DateTimePickerToDate.ShowCheckBox = true;
            this.DateTimePickerToDate.Size = new System.Drawing.Size(196, 20);
            this.DateTimePickerToDate.TabIndex = 5;
            // 
            // ButtonOpen
            // 
            this.ButtonOpen.Location = new System.Drawing.Point(83, 162);
            this.ButtonOpen.Name = "ButtonOpen";
            this.ButtonOpen.Size = new System.Drawing.Size(75, 23);
            this.ButtonOpen.TabIndex = 3;
            this.ButtonOpen.Text = "Öppna";
            this.ButtonOpen.UseVisualStyleBackColor = true;
            this.ButtonOpen.Click += new System.EventHandler(this.ButtonOpen_Click);
            // 
            // ButtonSave
            // 
            this.ButtonSave.Location = new System.Drawing.Point(164, 162);
            this.ButtonSave.Name = "ButtonSave";
            this.ButtonSave.Size = new System.Drawing.Size(75, 23);
            this.ButtonSave.TabIndex = 4;
            this.ButtonSave.Text = "Spara...";
            this.ButtonSave.UseVisualStyleBackColor = true;
            this.ButtonSave.Click += new System.EventHandler(this.ButtonSave_Click);
            // 
            // ButtonClose
            // 
            this.ButtonClose.Location = new System.Drawing.Point(245, 162);
            this.ButtonClose.Name = "ButtonClose";
            this.ButtonClose.Size = new System.Drawing.Size(75, 23);
            this.ButtonClose.TabIndex = 5;
            this.ButtonClose.Text = "Stäng";
            this.ButtonClose.UseVisualStyleBackColor = true;
            this.ButtonClose.Click += new System.EventHandler(this.ButtonClose_Click);
            // 
            // CExcelReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonClose;
            this.ClientSize = new System.Drawing.Size(332, 197);
            this.Controls.Add(this.LabelReport);
            this.Controls.Add(this.ComboBoxReport);
            this.Controls.Add(this.GroupBoxFilter);
            this.Controls.Add(this.ButtonOpen);
            this.Controls.Add(this.ButtonSave);
            this.Controls.Add(this.ButtonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CExcelReport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Excel-rapporter";
            this.GroupBoxFilter.ResumeLayout(false);
            this.GroupBoxFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Label LabelReport;
        private ComboBox ComboBoxReport;
        private GroupBox GroupBoxFilter;
        private Label LabelArticleNr;
        private TextBox TextBoxArticleNr;
        private Label LabelFromDate;
        private DateTimePicker DateTimePickerFromDate;
        private Label LabelToDate;
        private DateTimePicker DateTimePickerToDate;
        private Button ButtonOpen;
        private Button ButtonSave;
        private Button ButtonClose;
    }
}
