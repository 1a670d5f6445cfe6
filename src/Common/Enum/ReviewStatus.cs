/*
 * Single member AwaitingAudit, which is also the default 0.
 */
namespace QuaviNia.XTime.Common.Enum
{
    /// <summary>审核状态</summary>
    public enum ReviewStatus
    {
        AwaitingAudit = 0
    }
}
