/*
 * Group buy state: Grouping 0 is the default, then Succeeded 1 and Failed 2.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>拼团状态</summary>
    public enum ShopMarketingGroupBuyStatus
    {
        Grouping = 0,
        Succeeded = 1,
        Failed = 2
    }
}
