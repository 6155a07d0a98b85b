/*
 * COM contract for an inventory ledger: transactions add to, subtract from or set an article's
 * stock, and queries read amount and average price either now or at a given date. Every call that
 * changes stock has a "2" variant with extra fields; dates travel as strings and query results
 * come back through ref parameters. LastTransactionId and LastInventoryId expose two ids.
 */
using System.Runtime.InteropServices;

namespace GarveVik.Operations.Olf
{
    /// <summary>
    /// The movement kind attached to a transaction; the In and Out prefixes split incoming from
    /// outgoing kinds, and Unknown is the zero default.
    /// </summary>
    [ComVisible(true)]
    public enum EType
    {
        Unknown = 0,
        InDelivery = 1,
        OutSale = 2,
        InStructureArticle = 3,
        OutStructureArticle = 4,
        Inventory = 5
    }

    /// <summary>
    /// Chooses the operation for PerformTransaction and PerformTransaction2; the other
    /// stock-changing methods take no such argument.
    /// </summary>
    [ComVisible(true)]
    public enum ETransactionType
    {
        AddToInventory = 0,
        SubtractFromInventory = 1,
        SetInventory = 2
    }

    /// <summary>
    /// None is the zero value; the other two members add to or subtract from an article
    /// reservation.
    /// </summary>
    [ComVisible(true)]
    public enum EReserveType
    {
        None = 0,
        AddAmountToArticleReservation = 1,
        SubtractAmountFromArticleReservation = 2
    }

    [ComVisible(true)]
    public interface IOlf
    {
        bool CreateTablesIfNeccessary();

        bool DisplayInventoryDialog(string UserId, ref bool Cancelled);

        bool PerformTransaction(ETransactionType TransactionType, string DateTime, string UserId, int DocumentNr, string Reason, string ArticleNr, double Amount, double PricePerArticle, EType Type, EReserveType ReserveType);
        /// <summary>
        /// The "2" variants add OrderNr, OrderTax, OrderPrice, OrderDiscount and OrderSum before
        /// Type and ReserveType.
        /// </summary>
        bool PerformTransaction2(ETransactionType TransactionType, string DateTime, string UserId, int DocumentNr, string Reason, string ArticleNr, double Amount, double PricePerArticle, string OrderNr, double OrderTax, double OrderPrice, double OrderDiscount, double OrderSum, EType Type, EReserveType ReserveType);

        bool AddToInventory(string DateTime, string UserId, int DocumentNr, string Reason, string ArticleNr, double Amount, double PricePerArticle, EType Type, EReserveType ReserveType);
        bool AddToInventory2(string DateTime, string UserId, int DocumentNr, string Reason, string ArticleNr, double Amount, double PricePerArticle, string OrderNr, double OrderTax, double OrderPrice, double OrderDiscount, double OrderSum, EType Type, EReserveType ReserveType);

        /// <summary>
        /// Subtraction takes no PricePerArticle, unlike adding.
        /// </summary>
        bool SubtractFromInventory(string DateTime, string UserId, int DocumentNr, string Reason, string ArticleNr, double Amount, EType Type, EReserveType ReserveType);
        bool SubtractFromInventory2(string DateTime, string UserId, int DocumentNr, string Reason, string ArticleNr, double Amount, string OrderNr, double OrderTax, double OrderPrice, double OrderDiscount, double OrderSum, EType Type, EReserveType ReserveType);

        /// <summary>
        /// Takes an AveragePrice and no Type or ReserveType; UpdateInventory2 adds an
        /// UpdateAveragePrice flag.
        /// </summary>
        bool UpdateInventory(string DateTime, string UserId, int DocumentNr, string Reason, string ArticleNr, double Amount, double AveragePrice);
        bool UpdateInventory2(string DateTime, string UserId, int DocumentNr, string Reason, string ArticleNr, double Amount, double AveragePrice, bool UpdateAveragePrice);

        /// <summary>
        /// Both take a DateTime string, one for a single article and one for all of them.
        /// </summary>
        bool RecalculateInventoryForArticle(string ArticleNr, string DateTime);
        bool RecalculateInventoryForAllArticles(string DateTime);

        /// <summary>
        /// The Current methods take no date, while the three after them take a DateTime for the
        /// reading.
        /// </summary>
        bool GetCurrentArticleAmount(string ArticleNr, ref double Amount);
        bool GetCurrentArticleAveragePrice(string ArticleNr, ref double AveragePrice);
        bool GetCurrentArticleAmountAndAveragePrice(string ArticleNr, ref double Amount, ref double AveragePrice);

        bool GetArticleAmount(string DateTime, string ArticleNr, ref double Amount);
        bool GetArticleAveragePrice(string DateTime, string ArticleNr, ref double AveragePrice);
        bool GetArticleAmountAndAveragePrice(string DateTime, string ArticleNr, ref double Amount, ref double AveragePrice);

        int LastTransactionId { get; }
        int LastInventoryId { get; }
    }
}
