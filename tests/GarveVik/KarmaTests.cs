/*
 * Tests Karma.UpdateCustomerAgreement. The call writes a one-line access-card file per customer
 * into the folder named by the AgreementFilePath setting, or refuses with a Swedish message. xUnit
 * builds a new instance per test, so each test gets its own folder. The constructor points the
 * setting at that folder and Dispose removes it. Customers, Karma.Users agreement rows and
 * AvtalHuvud deals are seeded with SQL, and Line reads the written file back. The database fixture
 * is shared, so any test that changes a setting restores it in a finally block.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

namespace GarveVikTests
{
    public class KarmaTests : IClassFixture<CMeldabexDatabase>, IDisposable
    {
        private readonly CMeldabexDatabase Database;
        private readonly string Folder = CMeldabexDatabase.NewFolder();

        public KarmaTests(CMeldabexDatabase Database)
        {
            this.Database = Database;
            Setting("AgreementFilePath", Folder);
        }

        /// <summary>
        /// Recursive delete also removes any files the test wrote.
        /// </summary>
        public void Dispose() { Directory.Delete(Folder, true); }

        /// <summary>
        /// Deleting before inserting keeps at most one row per name. Passing null just removes the
        /// setting.
        /// </summary>
        private void Setting(string Name, string Value)
        {
            Database.Scalar("DELETE FROM [Karma.Settings] WHERE [Name] = @p0", Name);
            if (Value != null) Database.Scalar("INSERT INTO [Karma.Settings] ([Name], [Value]) VALUES (@p0, @p1)", Name, Value);
        }

        /// <summary>
        /// A null AgreementStatus leaves the customer without a Karma.Users row. ParentId links the
        /// customer under another customer for the parent lookup.
        /// </summary>
        private int Customer(string FirstName, string LastName, string CardCode, int? AgreementStatus, int? ParentId = null)
        {
            int Id = Database.Customer(FirstName, LastName, CardCode, ParentId);
            if (AgreementStatus != null) Database.Scalar("INSERT INTO [Karma.Users] (MeldabexCustomerId, AgreementStatus) VALUES (@p0, @p1)", Id, AgreementStatus);
            return Id;
        }

        /// <summary>
        /// A null ToDate stores a deal with no end date.
        /// </summary>
        private void Deal(int CustomerId, int Status, DateTime? ToDate)
        {
            Database.Scalar("INSERT INTO AvtalHuvud (tfKundNr, tfStatus, tfSlutDatum) VALUES (@p0, @p1, @p2)", CustomerId, Status, ToDate);
        }

        /// <summary>The one line of the customer's file, read as written (ISO-8859-1).</summary>
        private string Line(int CustomerId)
        {
            // The file name holds the customer id followed by a variable part, so a wildcard is
            // used and the first match taken. TrimEnd drops the trailing line break.
            return File.ReadAllText(Directory.GetFiles(Folder, "KarmaZO-" + CustomerId + "-*.vaka")[0], Encoding.GetEncoding("ISO-8859-1")).TrimEnd();
        }

        /// <summary>
        /// Start of today in the file's "yyyy-MM-dd HH:mm" form; it is the valid-from value in the
        /// expected lines.
        /// </summary>
        private string Today { get { return DateTime.Today.ToString("yyyy-MM-dd") + " 00:00"; } }

        /// <summary>
        /// Karma: an agreed customer with a running deal gets an add line valid to the end of the
        /// deal's last day, today included: digits of the card only, name without commas.
        /// </summary>
        [Fact]
        public void WritesTheAccessCardLineOfAnAgreedCustomer()
        {
            // The card "AB-12 34" keeps only its digits, 1234, zero-padded to 13 digits. The comma
            // in "Öberg, AB" is dropped because the line itself is comma-separated.
            int Id = Customer("Åsa", "Öberg, AB", "AB-12 34", 1);
            // A deal ending today still counts; the end becomes today at 23:59.
            Deal(Id, 0, DateTime.Today);

            var Operator = Database.Operator();
            Assert.True(Operator.Karma.UpdateCustomerAgreement(Id, false), Operator.ErrorMessage);
            Assert.Equal("A,0000000001234,karma," + Today + "," + Today.Replace("00:00", "23:59") + ",Åsa Öberg AB", Line(Id));
        }

        /// <summary>
        /// The deal is looked up on the top parent and must be running (status 0) and not ended;
        /// an exported customer may be exported again; without a deal the card is deleted.
        /// </summary>
        [Fact]
        public void TakesTheTopParentsRunningDealOrDeletesTheCard()
        {
            int Top = Customer("Top", "", "1", null);
            int Middle = Customer("Mitt", "", "2", null, Top);
            // Child has status 2 and hangs under Middle, which hangs under Top, so its deal is
            // looked up two levels up.
            int Child = Customer("Barn", "", "77", 2, Middle);
            // Of Top's three deals, the status 1 deal is not running and yesterday's has ended,
            // leaving the 2029-03-01 deal. Child's own 2032 deal is never consulted.
            Deal(Top, 1, new DateTime(2031, 1, 1));
            Deal(Top, 0, DateTime.Today.AddDays(-1));
            Deal(Top, 0, new DateTime(2029, 3, 1));
            Deal(Child, 0, new DateTime(2032, 1, 1));
            int Lonely = Customer("Ensam", "", "88", 1);
            // Lonely's only deal is not running, so its card gets a delete line with empty fields.
            Deal(Lonely, 1, null);

            var Operator = Database.Operator();
            Assert.True(Operator.Karma.UpdateCustomerAgreement(Child, false), Operator.ErrorMessage);
            Assert.Equal("A,0000000000077,karma," + Today + ",2029-03-01 23:59,Barn", Line(Child));
            Assert.True(Operator.Karma.UpdateCustomerAgreement(Lonely, false), Operator.ErrorMessage);
            Assert.Equal("D,0000000000088,,,,", Line(Lonely));
        }

        /// <summary>An open-ended running deal comes before dated ones; ignored deals end nowhere either.</summary>
        [Fact]
        public void OpenEndedOrIgnoredDealsGiveAHundredYears()
        {
            int Open = Customer("Ivar", "", "98", 1);
            Deal(Open, 0, new DateTime(2030, 1, 1));
            // The open-ended deal wins over the 2030 one even though it is inserted after it.
            Deal(Open, 0, null);
            int Id = Customer("Ines", "", "99", 1);
            // An open end is written as today plus 100 years, at 00:00 rather than 23:59.
            string Hundred = "," + Today + "," + DateTime.Today.AddYears(100).ToString("yyyy-MM-dd") + " 00:00,";
            var Operator = Database.Operator();

            Assert.True(Operator.Karma.UpdateCustomerAgreement(Open, false), Operator.ErrorMessage);
            Assert.Equal("A,0000000000098,karma" + Hundred + "Ivar", Line(Open));
            // With IgnoreMeldabexDeals set, Ines has no deal at all and still gets the
            // hundred-year line.
            Setting("IgnoreMeldabexDeals", "1");
            try {
                Assert.True(Operator.Karma.UpdateCustomerAgreement(Id, false), Operator.ErrorMessage);
                Assert.Equal("A,0000000000099,karma" + Hundred + "Ines", Line(Id));
            } finally {
                Setting("IgnoreMeldabexDeals", null);
            }
        }

        /// <summary>Each refusal: false with its Swedish message and no file (Status null: no Karma.Users row).</summary>
        [Theory]
        [InlineData("Nils", "12", null, false, "Kunden saknar accepterat avtal!")]
        [InlineData("Nils", "12", 3, false, "Kunden saknar accepterat avtal!")]
        [InlineData("", "12", 1, false, "Kunden saknar namn!")]
        [InlineData("Nils", "AB", 1, false, "Kunden saknar RFID-kort!")]
        [InlineData("Nils", "12", 0, true, "")]
        public void RefusesCustomersWithoutAgreementNameOrCard(string Name, string CardCode, int? Status, bool Ignore, string Message)
        {
            int Id = Customer(Name, "", CardCode, Status);
            var Operator = Database.Operator();

            // The call should return true exactly when no message is expected. In the last case,
            // the second argument true lets status 0 through, and the call still writes no file.
            // StartsWith with an empty message always passes.
            Assert.Equal(Message == "", Operator.Karma.UpdateCustomerAgreement(Id, Ignore));
            Assert.StartsWith(Message, Operator.ErrorMessage);
            Assert.Empty(Directory.GetFiles(Folder, "KarmaZO-" + Id + "-*"));
        }

        /// <summary>The folder must be set and be there; credentials need the network share (Windows' mpr.dll).</summary>
        [Theory]
        [InlineData("", null, "Sökvägen till mappen saknas!")]
        [InlineData("/no/such/folder", null, "Kunde inte hitta sökvägen till mappen!")]
        [InlineData(null, "x", "Kunde inte komma åt avtalsmappen (fel #50)!")]
        public void RefusesAFolderItCannotReach(string Path, string Credential, string Message)
        {
            int Id = Customer("Olle", "", "5", 1);
            // A null Path keeps the constructor's reachable folder, so only the credential
            // settings can make the call fail.
            if (Path != null) Setting("AgreementFilePath", Path);
            foreach (string Name in new[] { "AgreementFileDomain", "AgreementFileUserName", "AgreementFilePassword" }) Setting(Name, Credential);
            try {
                var Operator = Database.Operator();
                Assert.False(Operator.Karma.UpdateCustomerAgreement(Id, false));
                Assert.StartsWith(Message, Operator.ErrorMessage);
            } finally {
                // Removes the three credential settings whatever happened, so other tests see
                // none.
                foreach (string Name in new[] { "AgreementFileDomain", "AgreementFileUserName", "AgreementFilePassword" }) Setting(Name, null);
            }
        }
    }
}
