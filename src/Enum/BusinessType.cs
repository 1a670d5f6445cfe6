/*
 * Relationship business kind: Consulting 0 is the default, and Sales is 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>用户商务关系的业务类型</summary>
    public enum BusinessType
    {
        Consulting = 0,
        Sales = 1
    }
}
