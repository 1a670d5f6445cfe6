/*
 * Prize kind: None 0 is the default, then Points, Coupon and Goods.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>奖品类型</summary>
    public enum PrizeType
    {
        None = 0,
        Points = 1,
        Coupon = 2,
        Goods = 3
    }
}
