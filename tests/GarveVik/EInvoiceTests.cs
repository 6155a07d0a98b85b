/*
 * Tests e-invoice sending on the shared CMeldabexDatabase fixture. Each test first has the
 * company's operator create the e-invoice tables. It then seeds invoices and status marks in
 * EInvoice_Invoices with plain SQL and calls SendEInvoices. Finally it reads back the written
 * file, the marks (through Status) and the EInvoice_Sends row. Status 1 marks an invoice to send;
 * a send leaves 2 on success and 3 on failure. Because the fixture's database is shared, the tests
 * keep their rows apart by company id: 11 and 111 in one test, 13 in the other.
 */
using System;
using System.IO;
using System.Text;
using GarveVik.Operations.EInvoice;
using Xunit;

namespace GarveVikTests
{
    public class EInvoiceTests : IClassFixture<CMeldabexDatabase>
    {
        private readonly CMeldabexDatabase Database;

        public EInvoiceTests(CMeldabexDatabase Database) { this.Database = Database; }

        /// <summary>
        /// Inserts the mark row directly, so the invoice does not have to exist. The first test
        /// relies on this for invoice 5999.
        /// </summary>
        private void Mark(int CompanyId, int InvoiceNr, int Status)
        {
            Database.Scalar("INSERT INTO EInvoice_Invoices (tfCompanyId, tfInvoiceNr, tfStatus) VALUES (@p0, @p1, @p2)", CompanyId, InvoiceNr, Status);
        }

        /// <summary>
        /// Returns the boxed column value as Scalar gives it, and the asserts compare it with an
        /// int.
        /// </summary>
        private object Status(int CompanyId, int InvoiceNr)
        {
            return Database.Scalar("SELECT tfStatus FROM EInvoice_Invoices WHERE tfCompanyId = @p0 AND tfInvoiceNr = @p1", CompanyId, InvoiceNr);
        }

        /// <summary>
        /// E-invoices to a bank (the banks' files differ only in the header word): the company's
        /// invoices marked CanSend go to one file (header, one line each, total) and become
        /// SendSuccessful with the send's id; a mark whose invoice is gone becomes SendFailure;
        /// other companies' and other states' marks stay.
        /// </summary>
        [Theory]
        [InlineData(EBankType.Handelsbanken, 11)]
        public void SendsTheCompanysMarkedInvoices(EBankType BankType, int CompanyId)
        {
            var Operator = Database.Operator(CompanyId);
            Assert.True(Operator.EInvoice.CreateTablesIfNeccessary(), Operator.ErrorMessage);
            // The second call shows that table creation may run again once the tables exist.
            Assert.True(Operator.EInvoice.CreateTablesIfNeccessary(), Operator.ErrorMessage);
            Database.Company(CompanyId, "111-1111");
            Database.Invoice(CompanyId, 5001, 250m, 0m);
            Database.Invoice(CompanyId, 5002, 1000m, 0m);
            Database.Invoice(CompanyId, 5003, 10m, 0m);
            // 5002 is marked before 5001 yet comes after it in the file, so lines follow invoice
            // number, not mark order. 5003 already holds 2, 5999 has no invoice, and the last mark
            // belongs to another company.
            Mark(CompanyId, 5002, 1);
            Mark(CompanyId, 5001, 1);
            Mark(CompanyId, 5003, 2);
            Mark(CompanyId, 5999, 1);
            Mark(CompanyId + 100, 5001, 1);
            string FileName = Path.Combine(CMeldabexDatabase.NewFolder(), "einvoice.txt");

            int Id = 0;
            // Id comes back through ref as the new send's id. Later asserts find it in the header,
            // in tfSendId and as the EInvoice_Sends key.
            Assert.True(Operator.EInvoice.SendEInvoices(FileName, BankType, ref Id), Operator.ErrorMessage);

            // Read as ISO-8859-1 so that the "ö" in the company name compares correctly.
            string[] Lines = File.ReadAllLines(FileName, Encoding.GetEncoding("ISO-8859-1"));
            Assert.Equal(4, Lines.Length);
            Assert.StartsWith("H;" + BankType.ToString().ToUpperInvariant() + ";" + Id + ";" + DateTime.Now.ToString("yyyy-MM-dd"), Lines[0]);
            Assert.EndsWith(";556000-1234;Företag " + CompanyId + ";111-1111", Lines[0]);
            // The two middle amounts add up to the 250 given to Database.Invoice for 5001: 200.00
            // + 50.00 = 250.00.
            Assert.Equal("F;5001;2026-01-02;2026-02-01;K1;Kund  Ett;200.00;50.00;250.00", Lines[1]);
            Assert.StartsWith("F;5002;", Lines[2]);
            // The total line holds the count of sent invoices and their sum: 2 and 250 + 1000 =
            // 1250.00.
            Assert.Equal("T;2;1250.00", Lines[3]);
            Assert.Equal(2, Status(CompanyId, 5001));
            Assert.Equal(Id, Database.Scalar("SELECT tfSendId FROM EInvoice_Invoices WHERE tfCompanyId = @p0 AND tfInvoiceNr = 5002", CompanyId));
            Assert.Equal(3, Status(CompanyId, 5999));
            Assert.Equal(1, Status(CompanyId + 100, 5001));
            Assert.Equal((int)BankType, Database.Scalar("SELECT tfBankType FROM EInvoice_Sends WHERE tfId = @p0", Id));

            // With the file deleted first, the File.Exists check proves that a send with nothing
            // marked writes no file. Such a send still returns true and resets Id to 0.
            File.Delete(FileName);
            Assert.True(Operator.EInvoice.SendEInvoices(FileName, BankType, ref Id), Operator.ErrorMessage);
            Assert.Equal(0, Id);
            Assert.False(File.Exists(FileName));
        }

        /// <summary>A company without its own details sends nothing and keeps its marks.</summary>
        [Fact]
        public void ACompanyWithoutDetailsSendsNothing()
        {
            // Company 13 gets no Database.Company call, so it has no company details.
            var Operator = Database.Operator(13);
            Assert.True(Operator.EInvoice.CreateTablesIfNeccessary(), Operator.ErrorMessage);
            Database.Invoice(13, 5001, 250m, 0m);
            Mark(13, 5001, 1);
            int Id = 0;

            Assert.False(Operator.EInvoice.SendEInvoices(Path.Combine(CMeldabexDatabase.NewFolder(), "e.txt"), EBankType.Nordea, ref Id));
            Assert.StartsWith("Kunde inte hitta företagets uppgifter!", Operator.ErrorMessage);
            // The failed send leaves the mark at 1, ready to send later.
            Assert.Equal(1, Status(13, 5001));
        }
    }
}
