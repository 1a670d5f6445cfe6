/*
 * Sign-in prize: Points 0 is the default, and Coupon is 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>签到奖品类型</summary>
    public enum SignInPrizeType
    {
        Points = 0,
        Coupon = 1
    }
}
