/*
 * The values are gapped; None 0 is the default, and any code not listed casts to an unnamed value.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>LinkedMall 订单状态；子订单状态取对方状态码，主订单状态为另一套值。</summary>
    public enum LinkedMallOrderStatus
    {
        None = 0,
        WaitBuyerPay = 1,
        WaitSellerSend = 2,
        WaitBuyerConfirm = 4,
        TradeFinished = 6,
        TradeClosed = 8,
        NotPay = 11,
        Paid = 12,
        Confirmed = 14,
        Closed = 16
    }
}
