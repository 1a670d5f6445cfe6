/*
 * Returned goods state: NotReceived 0 is the default, and Received is 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>售后商品状态</summary>
    public enum AfterSaleGoodsStatus
    {
        NotReceived = 0,
        Received = 1
    }
}
