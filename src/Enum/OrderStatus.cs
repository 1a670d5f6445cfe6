/*
 * Order states, Created 0 through Completed 3, in declared order.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>订单状态</summary>
    public enum OrderStatus
    {
        Created = 0,
        WaitPaying = 1,
        Received = 2,
        Completed = 3
    }
}
