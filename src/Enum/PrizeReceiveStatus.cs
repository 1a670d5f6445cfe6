/*
 * Prize issue state: NotIssued 0 is the default, and Issued is 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>奖品发放状态</summary>
    public enum PrizeReceiveStatus
    {
        NotIssued = 0,
        Issued = 1
    }
}
