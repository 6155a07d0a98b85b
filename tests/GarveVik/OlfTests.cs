/*
 * Tests the Olf stock ledger through COperator on the shared database. Each booking adds a row to
 * OLF_Transactions and a snapshot row to OLF_Inventory holding the amount and weighted average
 * price. The article's tfLagersaldo, tfSnittInpris and tfReserveratAntal columns in regArtiklar
 * follow the current state. The constructor makes sure the tables exist, and most tests book on a
 * fresh article from NewArticle so their rows never mix on the shared database. Current and At
 * read the state now or at a given time, and Add books a plain delivery.
 */
using System;
using GarveVik;
using GarveVik.Operations.Olf;
using Xunit;

namespace GarveVikTests
{
    /// <summary>The stock operations (Olf) through COperator as the host joins it, on the SQL Server stand-in.</summary>
    public class OlfTests : IClassFixture<CMeldabexDatabase>
    {
        private readonly CMeldabexDatabase Server;
        private readonly COperator Operator;
        /// <summary>
        /// LastTransactionId and LastInventoryId are read from this same object after each booking.
        /// </summary>
        private readonly IOlf Olf;

        public OlfTests(CMeldabexDatabase Server)
        {
            this.Server = Server;
            Operator = Server.Operator();
            Olf = Operator.Olf;
            Assert.True(Olf.CreateTablesIfNeccessary(), Operator.ErrorMessage);
        }

        private string NewArticle()
        {
            // "A" plus 12 hex characters gives a 13-character number that is new on every call.
            string ArticleNr = "A" + Guid.NewGuid().ToString("N").Substring(0, 12);
            AddArticle(Server, ArticleNr);
            return ArticleNr;
        }

        /// <summary>An article of company 1 with the columns the schema requires.</summary>
        private static void AddArticle(CMeldabexDatabase Database, string ArticleNr)
        {
            // The article number doubles as the name. The article belongs to company 1, the
            // company the Olf calls look up, as the missing-article message shows.
            Database.Scalar("INSERT INTO regArtiklar (tfID, tfFtgID, tfBenamning, tfReserveratAntal, tfStrukturartikel, tfAngeFarg, tfAngeStorlek, tfLoneRegistreras, tfInaktiverad, tfVisaInklMoms, tfNr, tfFraktArtEnhetsTyp, tfPrisMetod, tfWebbstatus) " +
                "VALUES (@p0, 1, @p0, 0, 0, 0, 0, 0, 0, 0, '1', 0, 0, 0)", ArticleNr);
        }

        /// <summary>
        /// Returned as {amount, average price}, for direct comparison with the expected arrays.
        /// </summary>
        private double[] Current(string ArticleNr)
        {
            double Amount = 0, AveragePrice = 0;
            Assert.True(Olf.GetCurrentArticleAmountAndAveragePrice(ArticleNr, ref Amount, ref AveragePrice), Operator.ErrorMessage);
            return new[] { Amount, AveragePrice };
        }

        private double[] At(string DateTime, string ArticleNr)
        {
            double Amount = 0, AveragePrice = 0;
            Assert.True(Olf.GetArticleAmountAndAveragePrice(DateTime, ArticleNr, ref Amount, ref AveragePrice), Operator.ErrorMessage);
            return new[] { Amount, AveragePrice };
        }

        private double Article(string Column, string ArticleNr)
        {
            return Convert.ToDouble(Server.Scalar("SELECT " + Column + " FROM regArtiklar WHERE tfID = @p0", ArticleNr));
        }

        private void Add(string DateTime, string ArticleNr, double Amount, double Price, EReserveType ReserveType = EReserveType.None)
        {
            // Every Add uses user "1", document 1, reason "Leverans" and type InDelivery.
            Assert.True(Olf.AddToInventory(DateTime, "1", 1, "Leverans", ArticleNr, Amount, Price, EType.InDelivery, ReserveType), Operator.ErrorMessage);
        }

        [Fact]
        public void CreateTablesIfNeccessaryLaysEveryColumnAndMayRunAgain()
        {
            Assert.True(Olf.CreateTablesIfNeccessary(), Operator.ErrorMessage);
            // WHERE 1 = 0 yields no row, so Scalar returns null. The query itself would fail if
            // any listed column were missing.
            Assert.Null(Server.Scalar("SELECT tfType, tfReason, tfInventoryId, tfUserId, tfOrderNr, tfOrderTax, tfOrderPrice, tfOrderDiscount, tfOrderSum FROM OLF_Transactions WHERE 1 = 0"));
        }

        [Fact]
        public void AddToInventoryAveragesTheLotsAndReserves()
        {
            string Nr = NewArticle();
            Add("2026-01-05 10:00", Nr, 10, 5, EReserveType.AddAmountToArticleReservation);
            // 210 is 30 × 7, and 262.5 is 210 with 25 percent added.
            Assert.True(Olf.AddToInventory2("2026-01-06 10:00", "1", 8, "Leverans", Nr, 30, 7, "77", 25, 210, 0, 262.5, EType.InDelivery, EReserveType.None), Operator.ErrorMessage);

            // (10 × 5 + 30 × 7) / 40 = 260 / 40 = 6.5. Only the first booking reserves, so 10 is
            // reserved.
            Assert.Equal(new[] { 40, 6.5 }, Current(Nr));
            Assert.Equal(new[] { 40, 6.5, 10 }, new[] { Article("tfLagersaldo", Nr), Article("tfSnittInpris", Nr), Article("tfReserveratAntal", Nr) });
            // The order number comes back as a long, so the column is a 64-bit integer.
            Assert.Equal(77L, Server.Scalar("SELECT tfOrderNr FROM OLF_Transactions WHERE tfId = @p0", Olf.LastTransactionId));
            Assert.Equal(Olf.LastInventoryId, Convert.ToInt32(Server.Scalar("SELECT tfInventoryId FROM OLF_Transactions WHERE tfId = @p0", Olf.LastTransactionId)));
        }

        /// <summary>An article number and a reason with a quote and a backslash are found and stored as typed.</summary>
        [Fact]
        public void QuotesAndBackslashesStayAsTyped()
        {
            // The quote and backslash show that article number, user and reason reach the database
            // unaltered.
            string Nr = "B'\\" + Guid.NewGuid().ToString("N").Substring(0, 8);
            AddArticle(Server, Nr);
            Assert.True(Olf.AddToInventory("2026-01-05 10:00", "O'\\1", 1, "Kund's retur C:\\lager", Nr, 10, 5, EType.InDelivery, EReserveType.None), Operator.ErrorMessage);

            Assert.Equal(new[] { 10.0, 5 }, Current(Nr));
            Assert.Equal(new object[] { "Kund's retur C:\\lager", "O'\\1" }, new[] { Server.Scalar("SELECT tfReason FROM OLF_Transactions WHERE tfId = @p0", Olf.LastTransactionId), Server.Scalar("SELECT tfUserId FROM OLF_Transactions WHERE tfId = @p0", Olf.LastTransactionId) });
        }

        [Fact]
        public void SubtractFromInventoryKeepsTheAverageAndReleasesTheReservation()
        {
            string Nr = NewArticle();
            Add("2026-01-05 10:00", Nr, 10, 5, EReserveType.AddAmountToArticleReservation);
            Assert.True(Olf.SubtractFromInventory("2026-01-06 10:00", "1", 2, "Försäljning", Nr, 3, EType.OutSale, EReserveType.SubtractAmountFromArticleReservation), Operator.ErrorMessage);
            Assert.True(Olf.SubtractFromInventory2("2026-01-07 10:00", "1", 3, "Försäljning", Nr, 2, "1001", 25, 7, 0, 14, EType.OutSale, EReserveType.None), Operator.ErrorMessage);

            // 10 − 3 − 2 = 5 and the average stays 5. The first subtraction releases 3 of the 10
            // reserved; the second, with no reserve type, leaves 7.
            Assert.Equal(new[] { 5.0, 5 }, Current(Nr));
            Assert.Equal(7, Article("tfReserveratAntal", Nr));
            Assert.Equal(1001L, Server.Scalar("SELECT tfOrderNr FROM OLF_Transactions WHERE tfId = @p0", Olf.LastTransactionId));
        }

        /// <summary>A back-dated entry is averaged against the stock of its date and every later snapshot is rebuilt.</summary>
        [Fact]
        public void PerformTransactionBackDatedRebuildsTheLaterSnapshots()
        {
            string Nr = NewArticle();
            Assert.True(Olf.PerformTransaction(ETransactionType.AddToInventory, "2026-01-05 10:00", "1", 1, null, Nr, 10, 5, EType.InDelivery, EReserveType.None), Operator.ErrorMessage);
            Assert.True(Olf.PerformTransaction2(ETransactionType.AddToInventory, "2026-01-06 10:00", "1", 2, null, Nr, 30, 7, "5", 0, 0, 0, 0, EType.InDelivery, EReserveType.None), Operator.ErrorMessage);
            // Dated before both earlier bookings, so later snapshots are recomputed against it.
            Assert.True(Olf.PerformTransaction(ETransactionType.AddToInventory, "2026-01-04 10:00", "1", 3, null, Nr, 5, 2, EType.InDelivery, EReserveType.None), Operator.ErrorMessage);

            // At that moment the stock is 5 at 2 plus 10 at 5: (10 + 50) / 15 = 4. Adding 30 at 7
            // then gives (60 + 210) / 45 = 6.
            Assert.Equal(new[] { 15.0, 4 }, At("2026-01-05 12:00", Nr));
            Assert.Equal(new[] { 45.0, 6 }, Current(Nr));
            // One snapshot per booking, the back-dated one included.
            Assert.Equal(3, Convert.ToInt32(Server.Scalar("SELECT COUNT(*) FROM OLF_Inventory WHERE tfArticleNr = @p0", Nr)));
        }

        /// <summary>The current getters see a future-dated entry, the dated ones (no date: now) do not.</summary>
        [Fact]
        public void CurrentAndDatedGettersReadTheirSnapshot()
        {
            string Nr = NewArticle();
            Add("2026-01-05 10:00", Nr, 10, 5);
            Add("2099-01-01 10:00", Nr, 10, 7);
            double Amount = 0, AveragePrice = 0, DatedAmount = 0, DatedAveragePrice = 0;

            Assert.True(Olf.GetCurrentArticleAmount(Nr, ref Amount) && Olf.GetCurrentArticleAveragePrice(Nr, ref AveragePrice));
            Assert.True(Olf.GetArticleAmount("", Nr, ref DatedAmount) && Olf.GetArticleAveragePrice("2098-12-31 23:59", Nr, ref DatedAveragePrice));
            // Now: 10 at 5 plus 10 at 7 gives 20 at 6. An empty date reads the present and sees
            // 10, and 2098 still has average 5.
            Assert.Equal(new[] { 20.0, 6, 10, 5 }, new[] { Amount, AveragePrice, DatedAmount, DatedAveragePrice });
        }

        /// <summary>A stocktaking sets the count outright: a delivery dated before it does not move it.</summary>
        [Fact]
        public void UpdateInventorySetsTheCountAndAnEarlierEntryDoesNotMoveIt()
        {
            string Nr = NewArticle();
            Add("2026-01-05 10:00", Nr, 10, 5);
            Assert.True(Olf.UpdateInventory("2026-01-07 10:00", "1", 0, "Inventering", Nr, 8, 6), Operator.ErrorMessage);
            // With the last argument false, the 99 is not taken as a price: the count becomes 7
            // and the average stays 6.
            Assert.True(Olf.UpdateInventory2("2026-01-08 10:00", "1", 0, "Inventering", Nr, 7, 99, false), Operator.ErrorMessage);
            Assert.Equal(new[] { 7.0, 6 }, Current(Nr));

            Add("2026-01-06 10:00", Nr, 10, 8);
            // On 01-06 the stock is 10 at 5 plus 10 at 8: 130 / 20 = 6.5. The stocktakes after it
            // still set 7 at 6.
            Assert.Equal(new[] { 20, 6.5 }, At("2026-01-06 12:00", Nr));
            Assert.Equal(new[] { 7.0, 6 }, Current(Nr));
            Assert.Equal(new[] { 7.0, 6 }, new[] { Article("tfLagersaldo", Nr), Article("tfSnittInpris", Nr) });
        }

        [Fact]
        public void RecalculateRebuildsTheSnapshotsFromTheLedger()
        {
            string Nr = NewArticle();
            Add("2026-01-05 10:00", Nr, 10, 5);
            Assert.True(Olf.AddToInventory("2026-01-06 10:00", "1", 2, null, Nr, 30, 7, EType.InDelivery, EReserveType.None));

            // Edits the ledger behind Olf's back, so only a recalculation brings the snapshots in
            // line.
            Server.Scalar("UPDATE OLF_Transactions SET tfAmount = 10 WHERE tfArticleNr = @p0 AND tfDocumentNr = 2", Nr);
            Assert.True(Olf.RecalculateInventoryForAllArticles("2026-01-05 12:00"), Operator.ErrorMessage);
            // Rebuilding from 01-05 12:00 covers document 2: 10 at 5 plus 10 at 7 gives 20 at 6.
            Assert.Equal(new[] { 20.0, 6 }, Current(Nr));

            Server.Scalar("UPDATE OLF_Transactions SET tfPricePerArticle = 1 WHERE tfArticleNr = @p0 AND tfDocumentNr = 1", Nr);
            Assert.True(Olf.RecalculateInventoryForArticle(Nr, ""), Operator.ErrorMessage);
            // Document 1 now costs 1: (10 + 70) / 20 = 4. The empty date rebuilds far enough back
            // to reach the 01-05 booking.
            Assert.Equal(new[] { 20.0, 4 }, Current(Nr));
            Assert.Equal(new[] { 20.0, 4 }, new[] { Article("tfLagersaldo", Nr), Article("tfSnittInpris", Nr) });
        }

        /// <summary>The average moves only when an addition leaves stock; a negative addition is a removal.</summary>
        [Theory]
        [InlineData(-5, 10, 4, 5, 4)]
        [InlineData(-20, 10, 3, -10, 0)]
        [InlineData(10, -4, 9, 6, 5)]
        public void AverageFollowsTheStockLeft(double First, double Amount, double Price, double ExpectedAmount, double ExpectedAveragePrice)
        {
            string Nr = NewArticle();
            // A negative First is booked as a subtraction of its size, since a subtraction with a
            // negative amount is refused.
            if (First < 0)
                Assert.True(Olf.SubtractFromInventory("2026-01-05 10:00", "1", 1, null, Nr, -First, EType.OutSale, EReserveType.None), Operator.ErrorMessage);
            else
                Add("2026-01-05 10:00", Nr, First, 5);
            Add("2026-01-06 10:00", Nr, Amount, Price);

            // From −5, adding 10 at 4 leaves 5, averaged at the new price 4. From −20, adding 10
            // leaves −10 with average 0. Adding −4 to 10 at 5 removes 4 and keeps the average 5,
            // ignoring price 9.
            Assert.Equal(new[] { ExpectedAmount, ExpectedAveragePrice }, Current(Nr));
        }

        [Theory]
        [InlineData(ETransactionType.AddToInventory, 0, 5, null, "Felaktigt antal artiklar, får inte vara 0!")]
        [InlineData(ETransactionType.AddToInventory, 1, -1, null, "Felaktigt artikelpris, måste vara 0 eller större (ni angav \"-1.00\")!")]
        [InlineData(ETransactionType.SubtractFromInventory, -1, 0, null, "Borttagning med negativt antal artiklar kan ge felaktigt lagerpris och tillåts därför inte!")]
        [InlineData(ETransactionType.SetInventory, 1, 0, null, "Transaktionstypen SetInventory stöds inte i PerformOlfTransaction, anropa UpdateOlfInventory istället!")]
        [InlineData(ETransactionType.AddToInventory, 1, 5, "SAKNAS", "Det finns ingen artikel för företag 1 med art.nr \"SAKNAS\"!")]
        public void PerformTransactionRefusesAndWritesNothing(ETransactionType Type, double Amount, double Price, string ArticleNr, string Message)
        {
            // A null ArticleNr uses a fresh article, so the only failure is the one under test.
            // "SAKNAS" names an article that was never added.
            string Nr = ArticleNr ?? NewArticle();
            Assert.False(Olf.PerformTransaction(Type, "2026-01-05 10:00", "1", 1, null, Nr, Amount, Price, EType.Unknown, EReserveType.AddAmountToArticleReservation));
            Assert.Equal(Message, Operator.ErrorMessage);
            // A zero count proves the refusal happens before any ledger row is written.
            Assert.Equal(0, Convert.ToInt32(Server.Scalar("SELECT COUNT(*) FROM OLF_Transactions WHERE tfArticleNr = @p0", Nr)));
        }

        /// <summary>EDatabaseType.Access: the Access SQL lays the tables and books on a new database; the ids start at -1 and outlive a failed call.</summary>
        [Fact]
        public void AccessSyntaxLaysTheTablesAndBooks()
        {
            // A separate database, not the class fixture, so the Access tables start empty. The
            // using block disposes it.
            using (var Access = new CMeldabexDatabase()) {
                var AccessOperator = Access.Operator();
                // The database type is set before any table is created, so the Access SQL syntax
                // is used throughout.
                AccessOperator.DatabaseType = EDatabaseType.Access;
                AddArticle(Access, "A1");
                Assert.Equal(new[] { -1, -1 }, new[] { AccessOperator.Olf.LastTransactionId, AccessOperator.Olf.LastInventoryId });

                Assert.True(AccessOperator.Olf.CreateTablesIfNeccessary(), AccessOperator.ErrorMessage);
                Assert.True(AccessOperator.Olf.AddToInventory("2026-01-05 10:00", "1", 1, null, "A1", 10, 5, EType.InDelivery, EReserveType.None), AccessOperator.ErrorMessage);
                Assert.True(AccessOperator.Olf.UpdateInventory("2026-01-06 10:00", "1", 0, null, "A1", 8, 4), AccessOperator.ErrorMessage);
                // Refused for amount 0.
                Assert.False(AccessOperator.Olf.AddToInventory("2026-01-07 10:00", "1", 1, null, "A1", 0, 5, EType.InDelivery, EReserveType.None));

                // Each of the two successful bookings wrote one transaction and one snapshot,
                // giving ids 1 then 2. The refused call leaves both ids unchanged.
                Assert.Equal(new[] { 2, 2 }, new[] { AccessOperator.Olf.LastTransactionId, AccessOperator.Olf.LastInventoryId });
                // The stocktake's price 4 replaces the average of 5 from the delivery.
                Assert.Equal(4.0, Convert.ToDouble(Access.Scalar("SELECT tfSnittInpris FROM regArtiklar WHERE tfID = 'A1'")));
                Assert.Null(Access.Scalar("SELECT tfOrderSum FROM OLF_Transactions WHERE 1 = 0"));
            }
        }
    }
}
