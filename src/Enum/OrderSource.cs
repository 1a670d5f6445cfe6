/*
 * Order origin: PC 0 is the default, and Total is 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>订单来源</summary>
    public enum OrderSource
    {
        PC = 0,
        Total = 1
    }
}
