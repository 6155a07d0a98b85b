using System;
using System.Windows.Forms;

namespace GarveVik.Forms
{
    internal partial class CEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        private void CEditor_Shown(object Sender, EventArgs EventArgument)
        {
            try
            {
                OnEditorShown();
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
            this.TextBoxContents = new System.Windows.Forms.TextBox();
            this.ButtonOk = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // TextBoxContents
            // 
            this.TextBoxContents.AcceptsReturn = true;
            this.TextBoxContents.AcceptsTab = true;
            this.TextBoxContents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBoxContents.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextBoxContents.Location = new System.Drawing.Point(12, 12);
            this.TextBoxContents.Multiline = true;
            this.TextBoxContents.Name = "TextBoxContents";
            this.TextBoxContents.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.TextBoxContents.Size = new System.Drawing.Size(560, 389);
            this.TextBoxContents.TabIndex = 0;
            this.TextBoxContents.WordWrap = false;
            // 
            // ButtonOk
            // 
            this.ButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOk.Location = new System.Drawing.Point(416, 407);
            this.ButtonOk.Name = "ButtonOk";
            this.ButtonOk.Size = new System.Drawing.Size(75, 23);
            this.ButtonOk.TabIndex = 1;
            this.ButtonOk.Text = "OK";
            this.ButtonOk.UseVisualStyleBackColor = true;
            this.ButtonOk.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.Location = new System.Drawing.Point(497, 407);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 2;
            this.ButtonCancel.Text = "Avbryt";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // CEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(584, 442);
            this.Controls.Add(this.TextBoxContents);
            this.Controls.Add(this.ButtonOk);
            this.Controls.Add(this.ButtonCancel);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "CEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Redigera";
            this.Shown += new System.EventHandler(this.CEditor_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private TextBox TextBoxContents;
        private Button ButtonOk;
        private Button ButtonCancel;
    }
}
