/*
 * Invoice issue form with values 1 and 2; the default 0 has no name.
 */
namespace QuaviNia.XTime.Common.Enum.Invoice
{
    /// <summary>发票开具类型：1、电子发票 2、纸质发票</summary>
    public enum InvoiceType
    {
        电子发票 = 1,
        纸质发票 = 2
    }
}
