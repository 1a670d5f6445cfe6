/*
 * Goods kind; EquityCard 0 is the only member and the default.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>商品类型</summary>
    public enum GoodsType
    {
        EquityCard = 0
    }
}
