/*
 * Decrease and DimishAdjustment share 0, the default; Increase is 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>库存调整方式；Decrease 与 DimishAdjustment 都是减少库存，其它方式增加库存。</summary>
    public enum GoodsStockAdjustmentType
    {
        Decrease = 0,
        DimishAdjustment = Decrease,
        Increase = 1
    }
}
