/*
 * Campaign kind: GroupBuy 0 is the default, and SeckillActivity is 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>营销活动类型</summary>
    public enum ShopMarketingType
    {
        GroupBuy = 0,
        SeckillActivity = 1
    }
}
