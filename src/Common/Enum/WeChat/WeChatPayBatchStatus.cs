/*
 * Transfer batch states, Accepted 0 through Closed 3, in declared order.
 */
namespace QuaviNia.XTime.Common.Enum.WeChat
{
    /// <summary>微信支付转账批次状态</summary>
    public enum WeChatPayBatchStatus
    {
        Accepted = 0,
        Processing = 1,
        Finished = 2,
        Closed = 3
    }
}
