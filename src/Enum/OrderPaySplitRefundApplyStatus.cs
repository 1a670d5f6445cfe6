/*
 * Refund request state: Pending 0 is the default, then Success 1 and Failed 2.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>退款申请状态</summary>
    public enum OrderPaySplitRefundApplyStatus
    {
        Pending = 0,
        Success = 1,
        Failed = 2
    }
}
