/*
 * Kinds 1 to 3, each with an English alias; the default 0 has no name.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>售后类型：1-仅退款；2-退货退款；3-换货</summary>
    public enum AfterSaleType
    {
        仅退款 = 1,
        OnlyRefund = 仅退款,
        退货退款 = 2,
        OnlyRefundAndReturn = 退货退款,
        换货 = 3,
        OnlyExchanged = 换货
    }
}
