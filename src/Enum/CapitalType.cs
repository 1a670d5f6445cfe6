/*
 * Fund direction: Income 0 is the default, and Expenditure is 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>资金类型</summary>
    public enum CapitalType
    {
        Income = 0,
        Expenditure = 1
    }
}
