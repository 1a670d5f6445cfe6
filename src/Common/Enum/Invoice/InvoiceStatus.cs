/*
 * Invoice progress: NotInvoiced 0 is the default, then Invoicing, then Invoiced.
 */
namespace QuaviNia.XTime.Common.Enum.Invoice
{
    /// <summary>开票状态</summary>
    public enum InvoiceStatus
    {
        NotInvoiced = 0,
        Invoicing = 1,
        Invoiced = 2
    }
}
