/*
 * Invoice title kind; Personal is another name for Person, and both are 1.
 */
namespace QuaviNia.XTime.Common.Enum.Invoice
{
    /// <summary>发票抬头类型：1、个人 2、公司</summary>
    public enum InvoiceTitleType
    {
        /// <summary>个人</summary>
        Person = 1,
        Personal = Person,
        /// <summary>公司</summary>
        Company = 2
    }
}
