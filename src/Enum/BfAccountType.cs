/*
 * Account setting kind; PointsMall 0 is the only member and the default.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>账户配置类型</summary>
    public enum BfAccountType
    {
        PointsMall = 0
    }
}
