/*
 * Goods state at claim time: NotShipped 0 is the default, then NotReceived 1 and Received 2.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>LinkedMall 申请售后时的子订单货物状态</summary>
    public enum SubOrderGoodsStatus
    {
        NotShipped = 0,
        NotReceived = 1,
        Received = 2
    }
}
