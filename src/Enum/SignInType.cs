/*
 * Sign-in kind: Daily 0 is the default, and Makeup is 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>签到类型</summary>
    public enum SignInType
    {
        Daily = 0,
        Makeup = 1
    }
}
