/*
 * Payment state: NotPaid 0 is the default, and Paid is 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>支付状态</summary>
    public enum PaymentStatus
    {
        NotPaid = 0,
        Paid = 1
    }
}
