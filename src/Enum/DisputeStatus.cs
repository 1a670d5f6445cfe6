/*
 * LinkedMall dispute states, numbered 0 to 4; WaitSellerAgree is the default.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>LinkedMall 退款单（纠纷）状态</summary>
    public enum DisputeStatus
    {
        WaitSellerAgree = 0,
        SellerAgreed = 1,
        SellerRefused = 2,
        Closed = 3,
        Succeeded = 4
    }
}
