/*
 * LinkedMall claim kind: RefundOnly 0 is the default, and ReturnAndRefund is 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>LinkedMall 售后业务类型</summary>
    public enum BizClaimType
    {
        RefundOnly = 0,
        ReturnAndRefund = 1
    }
}
