/*
 * Sale start mode: Immediately 0 is the default, and Scheduled is 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>商品开售时间类型</summary>
    public enum GoodsOpeningTimeType
    {
        Immediately = 0,
        Scheduled = 1
    }
}
