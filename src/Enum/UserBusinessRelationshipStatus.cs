/*
 * Relationship state: Normal 0 is the default, and Unbound is 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>用户商务关系状态</summary>
    public enum UserBusinessRelationshipStatus
    {
        Normal = 0,
        Unbound = 1
    }
}
