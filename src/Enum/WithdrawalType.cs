/*
 * Payout channel: WeChat 0 is the default, then Alipay 1 and BankCard 2.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>提现类型</summary>
    public enum WithdrawalType
    {
        WeChat = 0,
        Alipay = 1,
        BankCard = 2
    }
}
