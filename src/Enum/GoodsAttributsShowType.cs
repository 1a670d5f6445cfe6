/*
 * Attribute display mode: Text 0 is the default, and Image is 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>商品属性展示方式</summary>
    public enum GoodsAttributsShowType
    {
        Text = 0,
        Image = 1
    }
}
