/*
 * Builds a printable report of one BgMax import from the parsed document and the importer's
 * outcome. Build adds up to three sections, each present only when its list has entries: journals
 * created, invoices already paid and payments that could not be matched, each ending in its own
 * sum. The section sums are added into one grand total, which is printed above the sum of all
 * deposits in the file so the two can be compared. Small helpers turn amounts into strings and
 * join address parts.
 */
using System;
using System.Drawing;
using BELRATIA.Printer;
using System.Drawing.Printing;
using System.Windows.Forms;
using BELRATIA.Printer.Rows;
using GarveVik.Operations.BgMax.Importer;
using GarveVik.Operations.BgMax.Format;

namespace GarveVik.Operations.BgMax.Reports
{
    class CPayments : CRowDocument
    {
        Font ChapterFont;
        Font HeaderFont;
        Font BodyFont;
        Font SumFont;

        /// <summary>
        /// Every row of the report uses one of these four fonts, made once per instance.
        /// </summary>
        public CPayments()
            : base()
        {
            ChapterFont = new Font("Arial", 12, FontStyle.Bold);
            HeaderFont = new Font("Arial", 10, FontStyle.Underline);
            BodyFont = new Font("Arial", 10, FontStyle.Regular);
            SumFont = new Font("Arial", 10, FontStyle.Bold);
        }

        /// <summary>
        /// Builds the rows at once, so the report is complete when construction returns.
        /// </summary>
        public CPayments(CDocument Document, CPaymentImporter PaymentImporter)
            : this()
        {
            Build(Document, PaymentImporter);
        }

        public void Build(CDocument Document, CPaymentImporter PaymentImporter)
        {
            // Zero with one decimal place (0.0); sums are shown through the "0.00" format, so this
            // scale never shows in the output.
            Decimal TotalPaymentSum = new Decimal(0, 0, 0, false, 1);
            Decimal DocumentSum = new Decimal(0, 0, 0, false, 1);

            // Adds every chapter's DepositSum, whether or not its payments were matched.
            foreach (CChapter Chapter in Document.Chapters)
                DocumentSum += Chapter.DepositSum;

            {
                // The count of AddedJournals decides whether the section appears, while its rows
                // come from AddedJournalInfo.
                if (PaymentImporter.AddedJournals.Count > 0)
                {
                    Decimal TotalSum = new Decimal(0, 0, 0, false, 1);
                    Decimal TotalBankSum = new Decimal(0, 0, 0, false, 1);

                    AddRow(new CRowText(new SText("Följande betalningsjournaler skapades", 0, ChapterFont)));
                    AddRow(new CRowSpace(10));
                    // Headers use the same second arguments as the rows below (0.40 equals 0.4),
                    // so the columns line up.
                    AddRow(new CRowText(new SText("JournalNr", 0, HeaderFont), new SText("Summa", 0.40, HeaderFont, true), new SText("Summa (BgMax)", 0.7, HeaderFont, true)));

                    foreach (CPaymentImporter.CAddedJournalInfo Info in PaymentImporter.AddedJournalInfo)
                    {
                        // Each row puts the journal's own sum beside the deposit sum of the
                        // chapter it came from.
                        AddRow(new CRowText(new SText(Info.Nr.ToString(), 0, BodyFont), new SText(BuildSum(Info.Sum), 0.4, BodyFont, true), new SText(BuildSum(Info.Chapter.DepositSum), 0.7, BodyFont, true)));

                        TotalSum += Info.Sum;
                        TotalBankSum += Info.Chapter.DepositSum;
                    }

                    AddRow(new CRowSpace(10));
                    AddRow(new CRowText(new SText("Summa", 0, BodyFont), new SText(BuildSum(TotalSum), 0.4, BodyFont, true), new SText(BuildSum(TotalBankSum), 0.7, BodyFont, true)));
                    AddRow(new CRowSpace(10));

                    // Only the journal side joins the grand total; the file's side is printed at
                    // the end through DocumentSum.
                    TotalPaymentSum += TotalSum;
                }

                if (PaymentImporter.AlreadyPaidInvoices.Count > 0)
                {
                    Decimal TotalSum = new Decimal(0, 0, 0, false, 1);

                    AddRow(new CRowText(new SText("Följande fakturor var redan betalda", 0, ChapterFont)));
                    AddRow(new CRowSpace(10));
                    AddRow(new CRowText(new SText("FakturaNr", 0, HeaderFont), new SText("Summa", 0.4, HeaderFont, true)));

                    foreach (Int32 InvoiceNr in PaymentImporter.AlreadyPaidInvoices)
                    {
                        // Looked up by the number taken from AlreadyPaidInvoices, so each listed
                        // invoice needs an entry in AlreadyPaidInvoiceInfo.
                        CPaymentImporter.CAlreadyPaidInvoiceInfo Info = PaymentImporter.AlreadyPaidInvoiceInfo[InvoiceNr];

                        AddRow(new CRowText(new SText(Info.Payment.InvoiceNr.ToString(), 0, BodyFont), new SText(BuildSum(Info.Payment.Sum), 0.4, BodyFont, true)));

                        TotalSum += Info.Payment.Sum;
                    }

                    AddRow(new CRowSpace(10));
                    AddRow(new CRowText(new SText("Summa", 0, BodyFont), new SText(BuildSum(TotalSum), 0.4, BodyFont, true)));
                    AddRow(new CRowSpace(10));

                    TotalPaymentSum += TotalSum;
                }

                if (PaymentImporter.NotFoundPayments.Count > 0)
                {
                    Decimal TotalSum = new Decimal(0, 0, 0, false, 1);

                    AddRow(new CRowText(new SText("Följande betalningar kunde inte matchas", 0, ChapterFont)));
                    AddRow(new CRowSpace(10));
                    AddRow(new CRowText(new SText("BetalningsNr", 0, HeaderFont), new SText("Summa", 0.40, HeaderFont, true)));

                    foreach (Int64 Nr in PaymentImporter.NotFoundPayments)
                    {
                        CPaymentImporter.CNotFoundPaymentInfo Info = PaymentImporter.NotFoundPaymentInfo[Nr];

                        // Empty parts are skipped, so "A", "", "C", "", "" becomes "A, C".
                        String Address = BuildAddress(Info.Payment.Address, Info.Payment.ZipCode, Info.Payment.City, Info.Payment.Country, Info.Payment.CountryCode);

                        // Withdrawals show a leading minus: a Sum of 150 with IsWithdrawal set
                        // prints as "-150.00 kr".
                        AddRow(new CRowText(new SText(Info.Payment.Nr.ToString(), 0, BodyFont), new SText(BuildSum(Info.Payment.Sum, Info.Payment.IsWithdrawal), 0.4, BodyFont, true)));

                        // Each detail row is added only for a non-empty field and is placed at 0.5
                        // instead of 0, below the payment's number row.
                        if (Info.Payment.Name != "")
                            AddRow(new CRowText(new SText(Info.Payment.Name, 0.5, BodyFont)));

                        if (Info.Payment.Name2 != "")
                            AddRow(new CRowText(new SText(Info.Payment.Name2, 0.5, BodyFont)));

                        if (Address != "")
                            AddRow(new CRowText(new SText(Address, 0.5, BodyFont)));

                        if (Info.Payment.Info != "")
                            AddRow(new CRowText(new SText(Info.Payment.Info, 0.5, BodyFont)));

                        if (Info.Payment.OrgNr != "")
                            AddRow(new CRowText(new SText("OrgNr: " + Info.Payment.OrgNr, 0.5, BodyFont)));

                        if (Info.Payment.Reference != "")
                            AddRow(new CRowText(new SText("Ref: " + Info.Payment.Reference, 0.5, BodyFont)));

                        if (Info.Payment.SenderBankGiroNr != "")
                            AddRow(new CRowText(new SText("BgNr: " + Info.Payment.SenderBankGiroNr, 0.5, BodyFont)));

                        // Each extra reference adds up to two rows, one for its reference and one
                        // for its sender bankgiro number.
                        foreach (CReference Reference in Info.Payment.ExtraReferences)
                        {
                            if (Reference.Reference != "")
                                AddRow(new CRowText(new SText("Ref: " + Reference.Reference, 0.5, BodyFont)));

                            if (Reference.SenderBankGiroNr != "")
                                AddRow(new CRowText(new SText("BgNr: " + Reference.SenderBankGiroNr, 0.5, BodyFont)));
                        }

                        // Withdrawals count against the section sum: deposits of 200 and 100 with
                        // a withdrawal of 50 give 250.00 kr.
                        if(Info.Payment.IsWithdrawal)
                            TotalSum -= Info.Payment.Sum;
                        else
                            TotalSum += Info.Payment.Sum;
                    }

                    AddRow(new CRowSpace(10));
                    AddRow(new CRowText(new SText("Summa", 0, BodyFont), new SText(BuildSum(TotalSum), 0.4, BodyFont, true)));
                    AddRow(new CRowSpace(10));

                    TotalPaymentSum += TotalSum;
                }

                // First the sum of the three section sums, then the deposits of the whole file
                // from DocumentSum.
                AddRow(new CRowText(new SText("Totalsumma", 0, SumFont), new SText(BuildSum(TotalPaymentSum), 0.40, SumFont, true)));
                AddRow(new CRowText(new SText("Totalsumma (BgMax)", 0, SumFont), new SText(BuildSum(DocumentSum), 0.40, SumFont, true)));
            }
        }

        /// <summary>
        /// The decimal separator follows the current culture: 1234.5 prints as "1234.50 kr" or
        /// "1234,50 kr".
        /// </summary>
        private String BuildSum(Decimal Sum)
        {
            return Sum.ToString("0.00") + " kr";
        }

        private String BuildSum(Decimal Sum, Boolean IsWithdrawal)
        {
            return (IsWithdrawal ? "-" : "") + Sum.ToString("0.00") + " kr";
        }

        /// <summary>
        /// Joins up to five parts with ", " in the given order; all-empty input returns "".
        /// </summary>
        private String BuildAddress(String Part1, String Part2, String Part3, String Part4, String Part5)
        {
            String Result = "";

            AppendIfNeccessary(ref Result, Part1);
            AppendIfNeccessary(ref Result, Part2);
            AppendIfNeccessary(ref Result, Part3);
            AppendIfNeccessary(ref Result, Part4);
            AppendIfNeccessary(ref Result, Part5);

            return Result;
        }

        /// <summary>
        /// The separator is added only when Result already holds text, so the joined string never
        /// starts with a comma.
        /// </summary>
        private void AppendIfNeccessary(ref String Result, String Part)
        {
            if (Part != "")
            {
                if (Result != "")
                    Result += ", ";

                Result += Part;
            }
        }
    }
}
