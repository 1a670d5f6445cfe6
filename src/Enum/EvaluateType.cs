/*
 * Review rating: Good 0 is the default, then Neutral 1 and Bad 2.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>商品评价类型</summary>
    public enum EvaluateType
    {
        Good = 0,
        Neutral = 1,
        Bad = 2
    }
}
