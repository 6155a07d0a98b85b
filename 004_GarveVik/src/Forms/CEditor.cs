using System;
using System.Windows.Forms;

namespace GarveVik.Forms
{
    /// <summary>
    /// A plain text editor dialog. OK hands the edited text back through Contents; Avbryt leaves
    /// the dialog with Cancel.
    /// </summary>
    internal partial class CEditor : Form
    {
        public CEditor(string Title, string Contents)
        {
            this.InitializeComponent();

            this.Text = Title ?? "";
            this.Contents = Contents;
        }

        public string Contents
        {
            get { return TextBoxContents.Text; }
            set { TextBoxContents.Text = value ?? ""; }
        }

        #region Context methods...

        void OnButtonOkClick()
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;

            this.Close();
        }

        void OnButtonCancelClick()
        {
            this.Close();
        }

        void OnEditorShown()
        {
            // The caret starts at the end of the text, nothing selected.
            TextBoxContents.Focus();
            TextBoxContents.Select(TextBoxContents.TextLength, 0);
        }

        #endregion
    }
}
