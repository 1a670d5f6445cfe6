/*
 * Order category: Goods 0 is the default, then EquityCard 1 and OnlineCompensation 2.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>订单类别</summary>
    public enum OrderCategory
    {
        Goods = 0,
        /// <summary>权益卡</summary>
        EquityCard = 1,
        /// <summary>线上补偿金</summary>
        OnlineCompensation = 2
    }
}
