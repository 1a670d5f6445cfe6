/*
 * Enable and Normal are both 0, the default; Disable is 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>分销关系状态；Enable 与 Normal 是同一个“正常”状态。</summary>
    public enum EquityCardDistributionUserRelationshipStatus
    {
        Enable = 0,
        Normal = Enable,
        Disable = 1
    }
}
