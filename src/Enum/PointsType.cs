/*
 * Single member Income, which is also the default 0.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>积分类型</summary>
    public enum PointsType
    {
        Income = 0
    }
}
