/*
 * Order kind: Normal 0 is the default, then GroupBuy 1 and Seckill 2.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>订单类型</summary>
    public enum OrderType
    {
        Normal = 0,
        GroupBuy = 1,
        Seckill = 2
    }
}
