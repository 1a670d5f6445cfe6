/*
 * Delivery method: Express 0, SelfPickup 1, NoDelivery 2.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>配送方式</summary>
    public enum DeliveryType
    {
        Express = 0,
        SelfPickup = 1,
        NoDelivery = 2
    }
}
