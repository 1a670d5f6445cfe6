/*
 * Commission state: Pending 0 is the default, then Settled 1 and Cancelled 2.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>分销佣金状态</summary>
    public enum ShopCommissionStatus
    {
        Pending = 0,
        Settled = 1,
        Cancelled = 2
    }
}
