/*
 * Dispute kind: OnSale 0 is the default, and AfterSale is 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>LinkedMall 退款单（纠纷）类型</summary>
    public enum DisputeType
    {
        OnSale = 0,
        AfterSale = 1
    }
}
