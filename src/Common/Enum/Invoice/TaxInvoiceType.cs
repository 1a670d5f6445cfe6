/*
 * Tax invoice kind: Ordinary 0 is the default, and Special is 1.
 */
namespace QuaviNia.XTime.Common.Enum.Invoice
{
    /// <summary>税票开具类型（发票类型）</summary>
    public enum TaxInvoiceType
    {
        Ordinary = 0,
        Special = 1
    }
}
