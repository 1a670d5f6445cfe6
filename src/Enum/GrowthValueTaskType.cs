/*
 * Growth task kinds: SignIn 0, Purchase 1, Evaluate 2.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>成长值任务类型</summary>
    public enum GrowthValueTaskType
    {
        SignIn = 0,
        Purchase = 1,
        Evaluate = 2
    }
}
