/*
 * Builds Excel reports from database data, either through an interactive report dialog or directly
 * through CreateReport. Both paths reach CreateExcelReport, which opens an OleDb connection from
 * ConnectionString, picks the CReport subclass for the report type, gives it the Operator and lets
 * it write the workbook to the target file. Exceptions are caught at the IExcel members and passed
 * to SetError.
 */
using System;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using GarveVik.Forms;
using GarveVik.Operations.Excel.Reports;
using GarveVik.Operations.Excel.Reports.Reports;
using BELRATIA.Common;
using System.Diagnostics;
using System.Data;
using BELRATIA.Exceptions;

namespace GarveVik.Operations.Excel
{
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)
    ]
    internal class CExcel : COperation, IExcel
    {

        #region Private Fields

        //-----------------------------------------------------------------------
        private bool _Cancelled;

        #endregion Private Fields

        #region Private Functions

        internal CExcel(COperator Operator) : base(Operator)
        {

        }

        //-----------------------------------------------------------------------
        private bool ShowExcelReportDialog()
        {

            // The dialog only raises callbacks; the report is built by the two handlers assigned
            // below.
            CExcelReport ExcelReport = new CExcelReport();

            ExcelReport.OnOpen = (ReportType, Filter) =>
                                  {

                                      // Open builds the report into a fixed temporary path and
                                      // then starts that file with the shell, so each Open
                                      // overwrites the previous temporary workbook.
                                      string FileName = CSystem.Instance.BuildProgramReference(CConstants.PathTemporaryXls);

                                      CreateExcelReport(ReportType, FileName, Filter);

                                      // Runs only after CreateExcelReport returned, so the file is
                                      // complete when it is opened.
                                      System.Diagnostics.Process.Start(FileName);

                                  };

            ExcelReport.OnSave = (ReportType, Filter, FileName) =>
                                  {

                                      // Save writes straight to the file name the dialog provides,
                                      // with no temporary file.
                                      CreateExcelReport(ReportType, FileName, Filter);

                                  };

            ExcelReport.ShowDialog();

            // Returns true in every case once the dialog has closed.
            return true;
         }

        //-----------------------------------------------------------------------
        private void CreateExcelReport(EReportType ReportType, string FileName, CFilter Filter)
        {
            // The connection is opened and disposed for each report, so no connection stays open
            // between reports.
            using (OleDbConnection Connection = new OleDbConnection(ConnectionString))
            {
                Connection.Open();
                CreateExcelReport(Connection, ReportType, FileName, Filter);
            }
        }

        //-----------------------------------------------------------------------
        private void CreateExcelReport(IDbConnection Connection, EReportType ReportType, string FileName, CFilter Filter)
        {

            CReport Report = GetReport(ReportType);

            if (Report == null)
            {
                // Unknown types fail here, before any Excel work starts.
                throw new CSilentException("Unknown report type!");
            }

            // Must be set before Create, since the report is given only the connection, file name
            // and filter.
            Report.Operator = Operator;

            Report.Create(Connection, FileName, Filter);

        }

        //-----------------------------------------------------------------------
        private CReport GetReport(EReportType ReportType)
        {

            // Two report types are mapped. Any other value gives null, which the caller turns into
            // an exception.
            switch (ReportType)
            {
                case EReportType.SalesHistory:
                    return new CSalesHistory();
                case EReportType.UndeliveredArticles:
                    return new CUndeliveredArticles();
                default:
                    return null;
            }

        }

        #endregion Private Functions

        #region IExcel Members

        //-----------------------------------------------------------------------
        public bool ShowReportDialog()
        {
            try
            {

                _Cancelled = false;

                if (!ShowExcelReportDialog())
                {
                    _Cancelled = true;
                    return true;
                }

                return true;

            }
            catch (Exception e)
            {
                SetError(e);
                return false;
            }

        }

        //-----------------------------------------------------------------------
        public bool CreateReport(EReportType Type, string FileName, string Filter)
        {

            try
            {

                // The filter text is parsed before any connection is opened, so a malformed filter
                // fails before any database or Excel work.
                CreateExcelReport(Type, FileName, new CFilter(Filter));

                return true;

            }
            catch (Exception e)
            {

                SetError(e);

                return false;

            }

        }

        #endregion IExcel Members

        #region Properties

        //-----------------------------------------------------------------------
        public bool Cancelled
        {
            get { return _Cancelled; }
        }

        #endregion Properties

    }

}
