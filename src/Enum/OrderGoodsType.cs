/*
 * Single member Goods, which is also the default 0.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>订单商品类型</summary>
    public enum OrderGoodsType
    {
        Goods = 0
    }
}
