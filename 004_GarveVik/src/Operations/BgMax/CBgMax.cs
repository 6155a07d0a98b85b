/*
 * Drives the BgMax payment-file import for one company and is exposed to COM through IBgMax. A
 * caller can open a matching form, pick a file in an open-file dialog, or pass a file name
 * directly. The file is parsed by CDocumentLoader, and the parsed document goes, with a database
 * transaction, to CPaymentImporter. The importer's added journals, already-paid invoices and
 * unmatched payments become strings the caller reads through properties after the call, and can
 * also be shown in a colored report. Each public method catches any exception, passes it to
 * SetError and returns false; a cancelled dialog still returns true but sets Cancelled.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using BELRATIA.Common;
using GarveVik.Operations.BgMax.Format;
using GarveVik.Operations.BgMax.Importer;
using GarveVik.Operations.BgMax.Reports;

using GarveVik.Forms;
using GarveVik.Common;

namespace GarveVik.Operations.BgMax
{
    /// <summary>
    /// ClassInterfaceType.None generates no class interface, so COM clients reach this class only
    /// through the interfaces it implements, such as IBgMax.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    internal class CBgMax : COperation, IBgMax
    {
        //
        // Private
        //
        private bool _DisplayReport = false;
        /// <summary>
        /// Passed straight to CPaymentImporter.Import, so it must be set before Import or
        /// ShowImportDialog is called to take effect.
        /// </summary>
        private bool _IgnoreDuplicateBankGiros = false;
        /// <summary>
        /// These three hold the importer's result lists after BuildNrs has turned them into
        /// strings; they keep their values until the next import, and the match dialog replaces
        /// only the added journals.
        /// </summary>
        private string _AddedJournals = "";
        private string _AlreadyPaidInvoices = "";
        private string _NotFoundPayments = "";
        /// <summary>
        /// Reset to false by both dialog methods and set to true when the user cancels; Import
        /// leaves it as it was.
        /// </summary>
        private bool _Cancelled = false;

        //
        // Constructor
        //
        internal CBgMax(COperator Operator)
            : base(Operator)
        {
        }

        //
        // Private functions
        //
        private bool ShowMatchBgMaxDialog()
        {
            CBgMaxMatcher frmMatch = new CBgMaxMatcher();
            // Cancelling the match form returns before anything is stored, so _AddedJournals keeps
            // its previous value.
            if (frmMatch.ShowDialog(Operator, ConnectionString) != DialogResult.OK)
            {
                // Avbryt valt, returnera false
                return false;
            }

            _AddedJournals = CCommon.Instance.BuildNrs(frmMatch.AddedJournals);

            return true;
        }

        private bool ShowImportBgMaxDialog()
        {
            // Opens its own connection for both the dialog and the import, and disposes of it when
            // the import returns or throws.
            using (OleDbConnection Connection = new OleDbConnection(ConnectionString))
            {
                Connection.Open();
                return ShowImportBgMaxDialog(Connection);
            }
        }

        /// <summary>
        /// Reads the last path stored for this company, preselects it in the dialog, saves the
        /// chosen path back and imports it; returns false only when the user cancels.
        /// </summary>
        private bool ShowImportBgMaxDialog(IDbConnection Connection)
        {
            //Hämta default-filnamn från databasen
            string DefaultFileName = GetDefaultFileName(Connection).Trim();
            // Splits the saved path for the dialog, e.g. C:\in\bg.txt gives the file bg.txt and
            // the directory C:\in; an empty setting leaves both dialog defaults unset.
            string DefaultFile = (DefaultFileName != "") ? Path.GetFileName(DefaultFileName) : "";
            string DefaultDirectory = (DefaultFileName != "") ? Path.GetDirectoryName(DefaultFileName) : "";

            //Ställ frågan via OpenFileDialog
            OpenFileDialog Dialog = new OpenFileDialog();
            if (DefaultFile != "")
            {
                Dialog.FileName = DefaultFile;
            }
            if (DefaultDirectory != "")
            {
                Dialog.InitialDirectory = DefaultDirectory;
            }
            Dialog.Filter = CConstants.Filter_BgMax_All;
            if (Dialog.ShowDialog() != DialogResult.OK)
            {
                //Cancell
                return false;
            }

            // The path is saved before the import runs, so it is stored even if the import then
            // fails.
            SetDefaultFileName(Connection, Dialog.FileName);

            ImportBgMax(Dialog.FileName, Connection);
            return true;
        }

        private void ImportBgMax(string FileName)
        {
            using (OleDbConnection Connection = new OleDbConnection(ConnectionString))
            {
                Connection.Open();
                ImportBgMax(FileName, Connection);
            }
        }

        /// <summary>
        /// The file is parsed before the transaction starts, so an invalid file throws without
        /// touching the database; any exception during the import rolls back and is rethrown to the
        /// public caller.
        /// </summary>
        private void ImportBgMax(string FileName, IDbConnection Connection)
        {
            //Ladda filen
            CDocument Document = CDocumentLoader.Instance.Load(FileName);

            //Starta transaktion
            using (IDbTransaction Transaction = Connection.BeginTransaction())
            {
                try
                {
                    //Importera
                    CPaymentImporter PaymentImporter = new CPaymentImporter();
                    PaymentImporter.Import(Document, Transaction, _IgnoreDuplicateBankGiros);

                    _AddedJournals = CCommon.Instance.BuildNrs(PaymentImporter.AddedJournals);
                    _AlreadyPaidInvoices = CCommon.Instance.BuildNrs(PaymentImporter.AlreadyPaidInvoices);
                    _NotFoundPayments = CCommon.Instance.BuildNrs(PaymentImporter.NotFoundPayments);

                    //Klart, committa
                    if (Operator.RollbackTransaction)
                    {
                        // When the operator asks for rollback the import's changes are discarded,
                        // but the result strings above are already set and the report is still
                        // shown.
                        Transaction.Rollback();
                    }
                    else
                    {
                        Transaction.Commit();
                    }

                    //Display!
                    if (_DisplayReport)
                    {
                        BuildAndDisplayReport(Document, PaymentImporter);
                    }
                }
                catch (Exception ex)
                {
                    //Fel, gör rollback
                    Transaction.Rollback();
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Lists the three outcome groups in green, blue and red, each with its own subtotal, then
        /// a grand total of the groups and the sum of all deposit amounts in the file. A group with
        /// no entries is left out entirely.
        /// </summary>
        private void BuildAndDisplayReport(CDocument Document, CPaymentImporter PaymentImporter)
        {
            decimal Total = 0.0m;
            decimal TotalBGMaxSum = 0.0m;

            CBgMaxReport ReportForm = new CBgMaxReport(Operator);

            #region Beräkna totalsumman för BGMax:en.
            // Chapter deposit sums are added as they stand, with no withdrawal sign handling.
            foreach (CChapter Chapter in Document.Chapters)
            {
                TotalBGMaxSum += Chapter.DepositSum;
            }
            #endregion

            if (PaymentImporter.AddedJournals.Count > 0)
            {
                decimal SubTotal = 0.0m;

                ReportForm.AddLine("Följande betalningsjournaler skapades:", Color.DarkGreen, true);
                ReportForm.AddLine();

                // Journal sums are added as given, with no withdrawal check.
                foreach (CPaymentImporter.CAddedJournalInfo Info in PaymentImporter.AddedJournalInfo)
                {
                    ReportForm.AddLine("Betalningsjournal #" + Info.Nr + " (" + BuildSum(Info.Sum) + ")", Color.DarkGreen, false);
                    SubTotal += Info.Sum;
                }

                ReportForm.AddLine();
                ReportForm.AddLine("Summa: " + BuildSum(SubTotal), Color.DarkGreen, false);
                ReportForm.AddLine();

                Total += SubTotal;
            }

            if (PaymentImporter.AlreadyPaidInvoices.Count > 0)
            {
                decimal SubTotal = 0.0m;

                ReportForm.AddLine("Följande fakturor var redan betalda:", Color.Blue, true);
                ReportForm.AddLine();

                foreach (int AlreadyPaidInvoice in PaymentImporter.AlreadyPaidInvoices)
                {
                    // Info is looked up by invoice number, so every number in AlreadyPaidInvoices
                    // needs a matching entry in AlreadyPaidInvoiceInfo.
                    CPaymentImporter.CAlreadyPaidInvoiceInfo Info = PaymentImporter.AlreadyPaidInvoiceInfo[AlreadyPaidInvoice];
                    ReportForm.AddLine("Faktura #" + AlreadyPaidInvoice + " (" + BuildSum(Info.Payment.Sum) + ")", Color.Blue, false);
                    // Withdrawals count negatively, e.g. a 200.00 payment and a 50.00 withdrawal
                    // give a subtotal of 150.00.
                    if (Info.Payment.IsWithdrawal)
                    {
                        SubTotal -= Info.Payment.Sum;
                    }
                    else
                    {
                        SubTotal += Info.Payment.Sum;
                    }
                }

                ReportForm.AddLine();
                ReportForm.AddLine("Summa: " + BuildSum(SubTotal), Color.Blue, false);
                ReportForm.AddLine();

                Total += SubTotal;
            }

            if (PaymentImporter.NotFoundPayments.Count > 0)
            {
                decimal SubTotal = 0.0m;

                ReportForm.AddLine("Följande betalningar kunde inte matchas:", Color.Red, true);
                ReportForm.AddLine();

                foreach (long NotFound in PaymentImporter.NotFoundPayments)
                {
                    CPaymentImporter.CNotFoundPaymentInfo Info = PaymentImporter.NotFoundPaymentInfo[NotFound];
                    // Unlike the already-paid lines, unmatched lines show a minus sign on
                    // withdrawals.
                    ReportForm.AddLine("Betalning #" + NotFound + " (" + BuildSum(Info.Payment.Sum, Info.Payment.IsWithdrawal) + ")", Color.Red, false);
                    if (Info.Payment.IsWithdrawal)
                    {
                        SubTotal -= Info.Payment.Sum;
                    }
                    else
                    {
                        SubTotal += Info.Payment.Sum;
                    }
                }

                ReportForm.AddLine();
                ReportForm.AddLine("Summa: " + BuildSum(SubTotal), Color.Red, false);
                ReportForm.AddLine();

                Total += SubTotal;
            }

            // Grand total of the group subtotals, e.g. 1500.00 in journals, 150.00 already paid
            // and -50.00 unmatched give 1600.00; the file's own deposit total is printed beneath
            // it.
            ReportForm.AddLine("Totalsumma: " + BuildSum(Total), Color.Black, true);
            ReportForm.AddLine("Totalsumma (BgMax): " + BuildSum(TotalBGMaxSum), Color.Black, true);
            ReportForm.AddLine();

            // The report form receives the parsed document and the importer as its data before it
            // is shown for the company.
            ReportForm.Report = new CPayments(Document, PaymentImporter);
            ReportForm.ShowDialog(CompanyId);
        }

        private string GetDefaultFileName(IDbConnection Connection)
        {
            // Uses the same key and arguments as SetDefaultFileName, so the saved path is read
            // back for the same company.
            return CCommon.Instance.GetSetting(Connection, "StndÅterRapFilBG", CompanyId, 0, "");
        }

        private void SetDefaultFileName(IDbConnection Connection, string FileName)
        {
            CCommon.Instance.SetSetting(Connection, "StndÅterRapFilBG", CompanyId, 0, FileName);
        }

        private string BuildSum(decimal Sum)
        {
            // Formats with two decimals in the current culture, e.g. 1500 becomes 1500.00 kr with
            // a period separator.
            return Sum.ToString("0.00") + " kr";
        }

        private string BuildSum(decimal Sum, bool IsWithdrawal)
        {
            // Prefixes a minus only when flagged, e.g. 50 as a withdrawal gives -50.00 kr.
            return (IsWithdrawal ? "-" : "") + Sum.ToString("0.00") + " kr";
        }

        //
        // Private properties
        //
        private bool DisplayReport
        {
            get { return _DisplayReport; }
            set { _DisplayReport = value; }
        }

        //
        // Interface methods
        //
        public bool ShowMatchDialog()
        {
            // A cancelled dialog counts as success: Cancelled is set and true is returned; only an
            // exception returns false after SetError records it.
            try
            {
                _Cancelled = false;
                if (!ShowMatchBgMaxDialog())
                {
                    _Cancelled = true;
                    return true;
                }
                return true;
            }
            catch (Exception ex)
            {
                SetError(ex);
                return false;
            }
        }

        public bool ShowImportDialog(bool DisplayReport)
        {
            try
            {
                _Cancelled = false;
                // Stored before the dialog so that ImportBgMax sees it when deciding whether to
                // show the report.
                this.DisplayReport = DisplayReport;
                if (!ShowImportBgMaxDialog())
                {
                    _Cancelled = true;
                    return true;
                }
                return true;
            }
            catch (Exception ex)
            {
                SetError(ex);
                return false;
            }
        }

        /// <summary>
        /// Imports a known file without any dialog and without saving the default path; Cancelled
        /// is not reset here.
        /// </summary>
        public bool Import(bool DisplayReport, string FileName)
        {
            try
            {
                this.DisplayReport = DisplayReport;
                ImportBgMax(FileName);
                return true;
            }
            catch (Exception ex)
            {
                SetError(ex);
                return false;
            }
        }

        //
        // Interface properties
        //
        public bool IgnoreDuplicateBankGiros
        {
            get { return _IgnoreDuplicateBankGiros; }
            set { _IgnoreDuplicateBankGiros = value; }
        }

        public bool Cancelled
        {
            get { return _Cancelled; }
        }

        public string AddedJournals
        {
            get { return _AddedJournals; }
        }

        public string AlreadyPaidInvoices
        {
            get { return _AlreadyPaidInvoices; }
        }

        public string NotFoundPayments
        {
            get { return _NotFoundPayments; }
        }

    }
}
