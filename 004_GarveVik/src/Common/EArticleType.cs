/*
 * Lists article kinds with explicit numbers, so reordering members leaves their values unchanged.
 */
namespace GarveVik.Common
{
    enum EArticleType
    {
        StockGoods = 0,
        OrderGoods = 1,
        NoStockBalance = 2,
        OutGoing = 3,
        FreightArticle = 4,
    }
}
