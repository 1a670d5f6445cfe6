/*
 * Single member NotEvaluate, which is also the default 0.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>评价状态</summary>
    public enum EvaluateStatus
    {
        NotEvaluate = 0
    }
}
