/*
 * Game kind with two Chinese-named members: 0, the default, and 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>游戏类型 抽奖/夹娃娃</summary>
    public enum ProbabilityGameType
    {
        抽奖 = 0,
        夹娃娃 = 1
    }
}
