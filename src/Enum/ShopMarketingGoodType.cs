/*
 * Campaign item kind: Goods 0 is the default, and EquityCard is 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>营销活动商品类型</summary>
    public enum ShopMarketingGoodType
    {
        Goods = 0,
        EquityCard = 1
    }
}
