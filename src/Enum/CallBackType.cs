/*
 * LinkedMall callback kinds: Order 0, Logistics 1, Refund 2.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>LinkedMall 回调类型</summary>
    public enum CallBackType
    {
        Order = 0,
        Logistics = 1,
        Refund = 2
    }
}
