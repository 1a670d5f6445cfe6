/*
 * Forbidden 0 is the default; OriginalPrice 1 is the other choice.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>限时促销超额后是否可以继续购买</summary>
    public enum TimeLimitExceedBuyType
    {
        Forbidden = 0,
        OriginalPrice = 1
    }
}
