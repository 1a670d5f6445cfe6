/*
 * Promotion states: NotStarted 0 is the default, then Started 1 and Ended 2.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>限时促销状态</summary>
    public enum TimeLimitPromotionStatus
    {
        NotStarted = 0,
        Started = 1,
        Ended = 2
    }
}
