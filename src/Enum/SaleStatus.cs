/*
 * Address use: Sale 0 is the default, and AfterSale is 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>订单地址的用途：下单收货地址或售后地址</summary>
    public enum SaleStatus
    {
        Sale = 0,
        AfterSale = 1
    }
}
