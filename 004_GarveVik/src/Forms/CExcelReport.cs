/*
 * Builds the report request and passes it to the caller's OnOpen or OnSave callbacks; the form
 * makes no report itself. The user picks one of two report types and may filter by article number
 * and by either end of a date range. Each button reads the report type and filter first, then runs
 * the callback under a wait cursor.
 */
using System;
using System.Windows.Forms;
using BELRATIA.Exceptions;
using BELRATIA.Misc;
using GarveVik.Operations.Excel;
using GarveVik.Operations.Excel.Reports;

namespace GarveVik.Forms
{
    /// <summary>
    /// Lets the user pick an Excel report and its filter, then open it (OnOpen) or save it to a
    /// chosen file (OnSave). The dialog stays open after each report, so several can be made;
    /// Stäng closes it.
    /// </summary>
    internal partial class CExcelReport : Form
    {
        /// <summary>
        /// When a callback is null, its button does nothing once the selection has been read.
        /// </summary>
        public Action<EReportType, CFilter> OnOpen { get; set; }
        public Action<EReportType, CFilter, string> OnSave { get; set; }

        public CExcelReport()
        {
            this.InitializeComponent();

            ComboBoxReport.Items.Add(new CListNode<EReportType>("Olevererade artiklar", EReportType.UndeliveredArticles));
            ComboBoxReport.Items.Add(new CListNode<EReportType>("Försäljningshistorik", EReportType.SalesHistory));
            // Selecting index 0 makes "Olevererade artiklar" the default report.
            ComboBoxReport.SelectedIndex = 0;

            // Both dates are set to today before they are unchecked, so a box the user ticks
            // starts at today.
            DateTimePickerFromDate.Value = DateTime.Today;
            DateTimePickerToDate.Value = DateTime.Today;
            // Unchecked dates set no limit.
            DateTimePickerFromDate.Checked = false;
            DateTimePickerToDate.Checked = false;
        }

        #region Context methods...

        void OnButtonOpenClick()
        {
            EReportType ReportType = SelectedReportType;
            CFilter Filter = SelectedFilter;

            if (OnOpen != null)
                RunWithWaitCursor(() => OnOpen(ReportType, Filter));
        }

        void OnButtonSaveClick()
        {
            // These are read before the file dialog opens, so a missing report throws before the
            // user picks a file.
            EReportType ReportType = SelectedReportType;
            CFilter Filter = SelectedFilter;

            SaveFileDialog FileDialog = new SaveFileDialog();
            FileDialog.Filter = CConstants.Filter_Excel_All;
            FileDialog.DefaultExt = "xls";
            // The suggested name comes from the shown report text, for example
            // "Försäljningshistorik.xls".
            FileDialog.FileName = ComboBoxReport.Text + ".xls";
            if (FileDialog.ShowDialog(this) != DialogResult.OK)
                return;

            if (OnSave != null)
                RunWithWaitCursor(() => OnSave(ReportType, Filter, FileDialog.FileName));
        }

        void OnButtonCloseClick()
        {
            this.Close();
        }

        #endregion

        #region Composite methods...

        void RunWithWaitCursor(Action Action)
        {
            // The finally block restores this cursor even when Action throws; the exception then
            // reaches the Click wrapper, which displays it.
            Cursor Cursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            try
            {
                Action();
            }
            finally
            {
                this.Cursor = Cursor;
            }
        }

        EReportType SelectedReportType
        {
            get
            {
                CListNode<EReportType> ReportType = ComboBoxReport.SelectedItem as CListNode<EReportType>;
                if (ReportType == null)
                    throw new CSilentException("Ni måste välja en rapport!");

                return ReportType.Value;
            }
        }

        /// <summary>
        /// A blank article number and unchecked dates leave that part of the filter open.
        /// </summary>
        CFilter SelectedFilter
        {
            get
            {
                CFilter Filter = new CFilter();
                string ArticleNr = TextBoxArticleNr.Text.Trim();

                Filter.ArticleNr = (ArticleNr != "" ? ArticleNr : null);
                // .Date drops the time of day, so a picker showing 14:30 on a day gives midnight
                // of that day.
                Filter.FromDate = (DateTimePickerFromDate.Checked ? DateTimePickerFromDate.Value.Date : (DateTime?) null);
                Filter.ToDate = (DateTimePickerToDate.Checked ? DateTimePickerToDate.Value.Date : (DateTime?) null);

                return Filter;
            }
        }

        #endregion
    }
}
