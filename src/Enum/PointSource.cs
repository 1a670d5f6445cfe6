/*
 * Point sources: Register 0, SignIn 1, Purchase 2, Exchange 3.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>积分来源</summary>
    public enum PointSource
    {
        Register = 0,
        SignIn = 1,
        Purchase = 2,
        Exchange = 3
    }
}
