/*
 * Attribute input kind: Text 0, SingleChoice 1, MultipleChoice 2.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>商品属性类型</summary>
    public enum GoodsAttributsType
    {
        Text = 0,
        SingleChoice = 1,
        MultipleChoice = 2
    }
}
