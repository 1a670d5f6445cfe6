/*
 * Stock deduction point: OnOrder 0 is the default, and OnPayment is 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>减库存方式</summary>
    public enum ReduceStockType
    {
        OnOrder = 0,
        OnPayment = 1
    }
}
