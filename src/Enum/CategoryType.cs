/*
 * LinkedMall category codes, numbered 0 to 2 in declared order.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>LinkedMall 商品类目：3c虚拟商品类目|其他</summary>
    public enum CategoryType
    {
        EDT = 0,
        BSI = 1,
        MVT = 2
    }
}
