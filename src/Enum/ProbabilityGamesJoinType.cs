/*
 * Entry mode: Free 0 is the default, then Points 1 and MemberLevel 2.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>游戏参与方式</summary>
    public enum ProbabilityGamesJoinType
    {
        Free = 0,
        Points = 1,
        MemberLevel = 2
    }
}
