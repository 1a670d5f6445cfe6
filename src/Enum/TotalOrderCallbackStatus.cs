/*
 * Callback handling: Pending 0 is the default, then Success 1 and Failed 2.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>总订单回调处理状态</summary>
    public enum TotalOrderCallbackStatus
    {
        Pending = 0,
        Success = 1,
        Failed = 2
    }
}
