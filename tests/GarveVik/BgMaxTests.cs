using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace GarveVikTests
{
    public class BgMaxTests : IClassFixture<CMeldabexDatabase>
    {
        private readonly CMeldabexDatabase Database;

        public BgMaxTests(CMeldabexDatabase Database) { this.Database = Database; }

        #region BgMax file

        private static string Record(string Type, params object[] Fields)
        {
            return (Type + string.Concat(Fields)).PadRight(80);
        }

        /// <summary>
        /// A payment ("20"), withdrawal ("21") or extra reference ("22", "23"): sender bank giro,
        /// reference, amount in öre, reference code, channel, BGC number, image mark.
        /// </summary>
        internal static string Payment(string Type, string Reference, decimal Sum, long Nr, int ReferenceCode = 2)
        {
            return Record(Type, "9912346".PadLeft(10, '0'), Reference.PadRight(25), ((long)(Sum * 100)).ToString().PadLeft(18, '0'), ReferenceCode, 1, Nr.ToString().PadLeft(12, '0'), 0);
        }

        /// <summary>A file with one chapter ("05" ... "15") to the bank giro, paid 2026-01-05.</summary>
        internal static string File(string BankGiro, params string[] Payments)
        {
            var Lines = new List<string> { Record("01", "BGMAX".PadRight(20), "01", "20260105101500123456", "P"), Record("05", BankGiro.PadLeft(10, '0'), "".PadRight(10), "SEK") };
            Lines.AddRange(Payments);
            Lines.Add(Record("15", "12345678".PadRight(35), "20260105", "00001", "0".PadLeft(18, '0'), "SEK", Payments.Length.ToString().PadLeft(8, '0'), "K"));
            Lines.Add(Record("70", "1".PadLeft(8, '0'), "0".PadLeft(8, '0'), "0".PadLeft(8, '0'), "1".PadLeft(8, '0')));
            string Name = Path.Combine(CMeldabexDatabase.NewFolder(), "bgmax.txt");
            System.IO.File.WriteAllLines(Name, Lines);
            return Name;
        }

        #endregion

        private decimal Paid(int CompanyId, int Nr)
        {
            return Convert.ToDecimal(Database.Scalar("SELECT tfBetalt FROM Faktura WHERE tfFtgID = @p0 AND tfFakturaNr = @p1", CompanyId, Nr));
        }

        /// <summary>
        /// The BgMax import: the OCR number less its two check digits names the invoice; one payment
        /// settling it is booked in a new journal (order, row, two account rows, invoice paid);
        /// an already paid invoice, a part payment, an unknown invoice and a withdrawal are reported;
        /// a second payment in the file for an invoice the first one settles counts as already paid.
        /// </summary>
        [Fact]
        public void ImportBooksPaymentsOnTheCompanysInvoices()
        {
            Database.Company(1, "123-4567");
            Database.Invoice(1, 1001, 1500m, 0m);
            Database.Invoice(1, 1002, 250m, 250m);
            Database.Invoice(1, 1003, 1000m, 0m);
            string Name = File("1234567", Payment("20", "100175", 1500m, 1), Payment("20", "100275", 250m, 2), Payment("20", "1003 75", 400m, 3),
                Payment("20", "999975", 100m, 4), Payment("21", "100175", 50m, 5), Payment("20", "100175", 1500m, 6));

            var Operator = Database.Operator();
            Assert.True(Operator.BgMax.Import(false, Name), Operator.ErrorMessage);

            Assert.Equal("101", Operator.BgMax.AddedJournals);
            Assert.Equal("1002,1001", Operator.BgMax.AlreadyPaidInvoices);
            Assert.Equal("3,4,5", Operator.BgMax.NotFoundPayments);
            Assert.Equal(1500m, Paid(1, 1001));
            Assert.Equal(true, Database.Scalar("SELECT tfSlutbetald FROM Faktura WHERE tfFtgID = 1 AND tfFakturaNr = 1001"));
            Assert.Equal(0m, Paid(1, 1003));
            Assert.Equal(101, Database.Scalar("SELECT tfInbetalningsjournalnr FROM Inbetalningsorder WHERE tfFtgID = 1 AND tfAnteckning = 'OCR-Fil'"));
            Assert.Equal(1930 + 1510, Convert.ToInt32(Database.Scalar("SELECT SUM(K.tfKontoNr) FROM InbetKontoRad AS K INNER JOIN Inbetrader AS R ON R.tfInbetradId = K.tfInbetradId WHERE R.tfFtgID = 1 AND R.tfFakturanr = 1001")));
            Assert.Equal(0, Convert.ToInt32(Database.Scalar("SELECT SUM(K.tfBelopp) FROM InbetKontoRad AS K INNER JOIN Inbetrader AS R ON R.tfInbetradId = K.tfInbetradId WHERE R.tfFtgID = 1")));
        }

        /// <summary>
        /// Reference code 3 takes the first positive extra reference ("22") with code 2; the
        /// company is found by its second bank giro (regSettings BGAutogiro); RollbackTransaction
        /// reports what was booked and keeps nothing.
        /// </summary>
        [Fact]
        public void ExtraReferencesAutogiroAndRollback()
        {
            Database.Company(2, "222-2222");
            Database.Scalar("INSERT INTO regSettings (tfFtg, tfUser, tfSection, tfKey, tfValue) VALUES (2, '(default)', 0, 'BGAutogiro', '2020-2020')");
            Database.Invoice(2, 2001, 80m, 0m);
            string Name = File("20202020", Payment("20", "", 80m, 21, 3), Payment("23", "200175", 80m, 0), Payment("22", "XYZ", 80m, 0, 1), Payment("22", "200175", 80m, 0));

            var Operator = Database.Operator(2);
            Operator.RollbackTransaction = true;
            Assert.True(Operator.BgMax.Import(false, Name), Operator.ErrorMessage);
            Assert.Equal("101", Operator.BgMax.AddedJournals);
            Assert.Equal(0m, Paid(2, 2001));

            Operator.RollbackTransaction = false;
            Assert.True(Operator.BgMax.Import(false, Name), Operator.ErrorMessage);
            Assert.Equal("101", Operator.BgMax.AddedJournals);
            Assert.Equal(80m, Paid(2, 2001));
        }

        /// <summary>Two companies on one bank giro stop the import unless IgnoreDuplicateBankGiros.</summary>
        [Fact]
        public void DuplicateBankGirosFailUnlessIgnored()
        {
            Database.Company(3, "333-3333");
            Database.Company(4, "3333333");
            Database.Invoice(3, 3001, 10m, 0m);
            string Name = File("3333333", Payment("20", "300175", 10m, 31));
            try {
                var Operator = Database.Operator(3);
                Assert.False(Operator.BgMax.Import(false, Name));
                Assert.Equal("Det finns dubbletter för bankgironr \"3333333\" (företag 3 och 4)!", Operator.ErrorMessage);

                Operator.BgMax.IgnoreDuplicateBankGiros = true;
                Assert.True(Operator.BgMax.Import(false, Name), Operator.ErrorMessage);
                Assert.Equal(10m, Paid(3, 3001));
            } finally {
                Database.Scalar("UPDATE regEgnaUppgifter SET tfBankgiro = NULL WHERE tfID = 4");
            }
        }

        /// <summary>A file that is not BGMAX, and one to a bank giro no company has, book nothing.</summary>
        [Fact]
        public void RefusesFilesItCannotPlace()
        {
            string Other = File("5555555");
            System.IO.File.WriteAllText(Other, System.IO.File.ReadAllText(Other).Replace("BGMAX", "OTHER"));
            var Operator = Database.Operator();

            Assert.False(Operator.BgMax.Import(false, Other));
            Assert.Equal("Filen \"" + Other + "\" är inte en giltig BGMAX fil!", Operator.ErrorMessage.Split('\n')[0]);
            Assert.False(Operator.BgMax.Import(false, File("5555555", Payment("20", "100175", 1500m, 1))));
            Assert.Equal("Det finns inget företag med bankgironr \"0005555555\" (\"5555555\")!", Operator.ErrorMessage);
        }
    }
}
