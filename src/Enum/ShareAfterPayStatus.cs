/*
 * Split state: Processing 0 is the default, then Success 1 and Failed 2.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>分账状态</summary>
    public enum ShareAfterPayStatus
    {
        Processing = 0,
        Success = 1,
        Failed = 2
    }
}
