/*
 * Page kind: Normal 0 is the default, and Topic is 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>活动页面类型</summary>
    public enum ActivityPageType
    {
        Normal = 0,
        Topic = 1
    }
}
