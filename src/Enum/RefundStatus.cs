/*
 * Refund states: NotRefunded 0 is the default, then Refunding, Refunded and Failed.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>售后订单退款状态</summary>
    public enum RefundStatus
    {
        NotRefunded = 0,
        Refunding = 1,
        Refunded = 2,
        Failed = 3
    }
}
