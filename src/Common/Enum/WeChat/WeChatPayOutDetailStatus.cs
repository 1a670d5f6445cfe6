/*
 * Transfer detail states: Init 0, Processing 1, Success 2, Fail 3.
 */
namespace QuaviNia.XTime.Common.Enum.WeChat
{
    /// <summary>微信支付转账明细状态</summary>
    public enum WeChatPayOutDetailStatus
    {
        Init = 0,
        Processing = 1,
        Success = 2,
        Fail = 3
    }
}
