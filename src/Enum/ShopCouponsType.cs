/*
 * Coupon kind: Cash 0 is the default, and Discount is 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>优惠券类型</summary>
    public enum ShopCouponsType
    {
        Cash = 0,
        Discount = 1
    }
}
