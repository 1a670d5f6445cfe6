/*
 * Disable is 0, the default, so an unset status reads as disabled; five names share 1, and
 * Horizontal is 2.
 */
namespace QuaviNia.XTime.Enum
{
    /// <summary>通用状态（启用/禁用）；Enable、Enabled、Normal、Effective、Actived 是同一个“启用”状态的不同叫法。</summary>
    public enum Status
    {
        /// <summary>不启用</summary>
        Disable = 0,
        /// <summary>启用</summary>
        Enable = 1,
        Enabled = Enable,
        Normal = Enable,
        Effective = Enable,
        Actived = Enable,
        Horizontal = 2
    }
}
