/*
 * Fund change causes: Commission 0, Withdrawal 1, Adjustment 2.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>资金变动类型</summary>
    public enum CapitalChanngeType
    {
        Commission = 0,
        Withdrawal = 1,
        Adjustment = 2
    }
}
