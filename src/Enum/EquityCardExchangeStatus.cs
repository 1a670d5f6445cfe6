/*
 * Exchange record state: NotExchanged 0 is the default, and Exchanged is 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>卡权益兑换记录状态</summary>
    public enum EquityCardExchangeStatus
    {
        NotExchanged = 0,
        Exchanged = 1
    }
}
