/*
 * Shipping state: WaitCollect 0 is the default, then Shipped 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>发货状态</summary>
    public enum DeliveryStatus
    {
        WaitCollect = 0,
        Shipped = 1
    }
}
