/*
 * Tests the Excel reports. Each report goes through COperator.Excel.CreateReport into a temporary
 * .xls file written as SpreadsheetML XML. The file is parsed back with XDocument, and every row is
 * flattened into an "index=value|..." string that the tests compare exactly. The data comes from
 * SQL inserts on the shared fixture's database, with all rows belonging to company 1.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GarveVik;
using GarveVik.Operations.Excel;
using Xunit;

namespace GarveVikTests
{
    /// <summary>The Excel reports without their dialog: the reports written through stubs/Excel (SpreadsheetML) and read back.</summary>
    public class ExcelTests : IClassFixture<CMeldabexDatabase>
    {
        /// <summary>
        /// All SpreadsheetML elements and attributes live in this namespace. Without it,
        /// Descendants and Attribute would match nothing.
        /// </summary>
        private static readonly XNamespace Ss = "urn:schemas-microsoft-com:office:spreadsheet";
        private readonly CMeldabexDatabase Server;
        private readonly COperator Operator;

        public ExcelTests(CMeldabexDatabase Server)
        {
            this.Server = Server;
            Operator = Server.Operator();
        }

        /// <summary>Each row of the first sheet as "column=value|..." (a formula for a value).</summary>
        private string[] Report(EReportType Type, string Filter)
        {
            // A GUID in the name keeps concurrent or repeated calls from clashing. The finally
            // block deletes the file even when an assert throws.
            string File = Path.Combine(Path.GetTempPath(), "garvevik-" + Guid.NewGuid().ToString("N") + ".xls");
            try {
                Assert.True(Operator.Excel.CreateReport(Type, File, Filter), Operator.ErrorMessage);
                // Rows come from the whole document in order. A cell without an ss:Index attribute
                // gives an empty index before "=". A cell without a Data element shows its Formula
                // attribute instead, which is how the sum row appears as "=SUM(...)".
                return XDocument.Load(File).Descendants(Ss + "Row").Select(Row => string.Join("|", Row.Elements(Ss + "Cell").Select(Cell =>
                    (string)Cell.Attribute(Ss + "Index") + "=" + ((string)Cell.Element(Ss + "Data") ?? (string)Cell.Attribute(Ss + "Formula"))))).ToArray();
            }
            finally {
                System.IO.File.Delete(File);
            }
        }

        /// <summary>
        /// Books one invoice for customer K1 with a single row. Every flag column is set to 0 and
        /// the commission to 0.
        /// </summary>
        private void AddInvoice(int InvoiceNr, string Date, string ArticleNr, string Text, double Amount, decimal Price)
        {
            Server.Scalar("INSERT INTO Faktura (tfFakturaNr, tfFtgID, tfFakturadatum, tfKundId, tfKundnamn, tfFakturajournalförd, tfInbetalningsjournalförd, tfSlutbetald, tfUtredning, tfAvtal, tfAutogiro, tfAntalFoljesedlar) " +
                "VALUES (@p0, 1, @p1, 'K1', 'Anna Berg', 0, 0, 0, 0, 0, 0, 0)", InvoiceNr, DateTime.Parse(Date));
            Server.Scalar("INSERT INTO Fakturarad (tfFakturanr, tfFtgID, tfArtikelnr, tfBeskrv, tfAntalenheterlev, tfPrisperenhet, tfProvisionKr) VALUES (@p0, 1, @p1, @p2, @p3, @p4, 0)", InvoiceNr, ArticleNr, Text, Amount, Price);
        }

        /// <summary>Only the company's invoiced rows whose article and date pass the filter.</summary>
        [Fact]
        public void SalesHistoryWritesTheFilteredInvoiceRows()
        {
            // Only 100 should pass: 101's article B200 fails the article filter, and 102 is dated
            // before the from-date. The filter "A1" still admits A100, so article matching is not
            // exact equality.
            AddInvoice(100, "2026-02-01", "A100", "Skruv", 3, 12.5m);
            AddInvoice(101, "2026-03-01", "B200", "Mutter", 2, 4);
            AddInvoice(102, "2025-12-31", "A100", "Skruv", 1, 12.5m);

            // The filter is "key value" pairs joined by "|".
            string[] Rows = Report(EReportType.SalesHistory, "article A1|fromdate 2026-01-01|todate 2026-12-31");

            Assert.Equal("1=FakturaDatum|2=FakturaNr|3=KundNr|4=KundNamn|5=ArtikelNr|6=Benämning|7=Antal|8=Pris|9=Summa (exkl)", Rows[0]);
            // Summa is amount times price: 3 × 12.5 = 37.5, while the price itself prints with two
            // decimals.
            Assert.Equal("1=2026-02-01T00:00:00.000|2=100|3=K1|4=Anna Berg|5=A100|6=Skruv|7=3|8=12.50|9=37.5", Rows[1]);
            // After the data, the report echoes each filter as a label/value pair in columns 11
            // and 12.
            Assert.Equal(new[] { "11=Art nr:|12=A1", "11=Fr.o.m. datum:|12=2026-01-01", "11=T.o.m. datum:|12=2026-12-31" }, Rows.Skip(2));
        }

        /// <summary>Lines delivered short, with their customer, under a sum row.</summary>
        [Fact]
        public void UndeliveredArticlesWritesTheShortLinesUnderASumRow()
        {
            int CustomerId = Server.Customer("Anna", "Berg", "77");
            // Order 500 has one short line, A100 (10 ordered, 4 delivered), and one complete line,
            // B200 (5 of 5). Only the short line is expected in the report.
            Server.Scalar("INSERT INTO OrderHuvud (tfOrderNr, tfFtgID, tfKundNr, tfLeveransdatum) VALUES (500, 1, @p0, '2026-02-10')", CustomerId);
            Server.Scalar("INSERT INTO OrderRad (tfOrderNr, tfFtgID, tfArtikelNr, tfBenamning, tfAntalEnheterBest, tfAntalEnheterLev, tfPris) VALUES (500, 1, 'A100', 'Skruv', 10, 4, 12.5)");
            Server.Scalar("INSERT INTO OrderRad (tfOrderNr, tfFtgID, tfArtikelNr, tfBenamning, tfAntalEnheterBest, tfAntalEnheterLev, tfPris) VALUES (500, 1, 'B200', 'Mutter', 5, 5, 4)");

            string[] Rows = Report(EReportType.UndeliveredArticles, "");

            // R[1]C is R1C1 notation for one row down in the same column, so these sums start
            // below the sum row.
            Assert.Equal("11==SUM(R[1]C)|12==SUM(R[1]C)", Rows[1]);
            // Column 11 is ordered value and column 12 is delivered value: 10 × 12.5 = 125 and 4 ×
            // 12.5 = 50. With an empty filter, the echo shows "Alla" for the article.
            Assert.Equal("1=2026-02-10T00:00:00.000|2=500|3=" + CustomerId + "|4=Anna|5=Berg|6=A100|7=Skruv|8=10|9=4|10=12.50|11=125|12=50|14=Art nr:|15=Alla", Rows[2]);
            Assert.Equal(5, Rows.Length);
        }
    }
}
