/*
 * Withdrawal states: Pending 0 is the default, then Processing, Succeeded and Failed.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>提现状态</summary>
    public enum UserWithdrawalStatus
    {
        Pending = 0,
        Processing = 1,
        Succeeded = 2,
        Failed = 3
    }
}
