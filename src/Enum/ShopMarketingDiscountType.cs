/*
 * Single member Discount, which is also the default 0.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>营销商品价格计收方式</summary>
    public enum ShopMarketingDiscountType
    {
        Discount = 0
    }
}
