/*
 * Single member NoLogisticsInfo, which is also the default 0.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>LinkedMall 退货物流状态</summary>
    public enum ReturnGoodLogisticsStatus
    {
        NoLogisticsInfo = 0
    }
}
