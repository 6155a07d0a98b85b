using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BELRATIA.Printer;
using GarveVik.Common;
using GarveVik.Data;

namespace GarveVik.Forms
{
    /// <summary>
    /// Shows the report of a giro import as coloured lines and prints Report, the printable form
    /// of the same report: as a preview when the operator asks for PrintPreview.
    /// </summary>
    internal partial class CBgMaxReport : Form
    {
        private readonly COperator Operator;

        /// <summary>
        /// Without a report the print button is disabled.
        /// </summary>
        public CPrintDocument Report { get; set; }

        public CBgMaxReport(COperator Operator)
        {
            this.InitializeComponent();

            this.Operator = Operator;
        }

        #region Context methods...

        /// <summary>
        /// Adds an empty line.
        /// </summary>
        public void AddLine()
        {
            AddLine("", Color.Black, false);
        }

        public void AddLine(string Text, Color Color, bool Bold)
        {
            RichTextBoxReport.SelectionStart = RichTextBoxReport.TextLength;
            RichTextBoxReport.SelectionLength = 0;
            RichTextBoxReport.SelectionColor = Color;
            RichTextBoxReport.SelectionFont = new Font(RichTextBoxReport.Font, Bold ? FontStyle.Bold : FontStyle.Regular);
            RichTextBoxReport.AppendText((Text ?? "") + "\n");
        }

        /// <summary>
        /// The company's name goes into the title; a company the database does not hold leaves
        /// the title as it is.
        /// </summary>
        public DialogResult ShowDialog(int CompanyId)
        {
            using (MeldabexDataContext DataContext = new MeldabexDataContext(CCommon.Instance.BuildDataContextConnectionString(Operator.ConnectionString)))
            {
                string CompanyName = DataContext.Companies.Where(Company => Company.tfID == CompanyId).Select(Company => Company.tfNamn).FirstOrDefault();
                if (!String.IsNullOrEmpty(CompanyName))
                    this.Text += " - " + CompanyName;
            }

            ButtonPrint.Enabled = (Report != null);
            RichTextBoxReport.SelectionStart = 0;

            return base.ShowDialog();
        }

        void OnButtonPrintClick()
        {
            if (Operator.PrintPreview)
                Report.PrintPreview();
            else
                Report.Print();
        }

        void OnButtonCloseClick()
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;

            this.Close();
        }

        #endregion
    }
}
