/*
 * Coupon scope with two Chinese-named members: 0, the default, and 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>优惠券使用范围（限定商品，全场）</summary>
    public enum ShopGoodsCouponsType
    {
        限定商品 = 0,
        全场 = 1
    }
}
