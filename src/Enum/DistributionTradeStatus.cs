/*
 * The values are gapped codes, so a received code outside the list casts to an unnamed value, and
 * the default 0 has no name either.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>LinkedMall 分销交易状态，值为对方的数字状态码</summary>
    public enum DistributionTradeStatus
    {
        PlaceOrder = 1,
        WaitBuyerPay = 10,
        WaitSellerSendGoods = 20,
        WaitSellerTrusteeship = 21,
        GroupTrusteeshipSuccess = 22,
        WaitBuyerConfirmGoods = 30,
        WaitSellerConfirmGoods = 31,
        WaitSellerSendQuery = 32,
        TradeFinished = 80,
        TradeClosed = 81,
        UserDeleted = 99
    }
}
