using System.Collections.Generic;

namespace QuaviNia.XTime.Shop.Marketing.Config
{
    /// <summary>
    /// 会员级别
    /// </summary>
    public class DistributionLevelConfig
    {
        /// <summary>
        /// 奖金
        /// </summary>
        public decimal Bonus { get; set; }
        /// <summary>
        /// 条件
        /// </summary>
        public LevelCondition Condition { get; set; }
        /// <summary>
        /// 佣金明细
        /// </summary>
        public List<CommissionConfig> CommissionConfigList { get; set; }
    }
}
