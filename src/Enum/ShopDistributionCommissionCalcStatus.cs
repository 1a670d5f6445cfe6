/*
 * Calculation state: Pending 0 is the default, then Success 1 and Failed 2.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>分销佣金计算状态</summary>
    public enum ShopDistributionCommissionCalcStatus
    {
        Pending = 0,
        Success = 1,
        Failed = 2
    }
}
