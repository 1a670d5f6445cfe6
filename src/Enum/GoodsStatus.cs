/*
 * Shelf state: OffShelf 0 is the default, and OnShelf is 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>商品状态</summary>
    public enum GoodsStatus
    {
        OffShelf = 0,
        OnShelf = 1
    }
}
