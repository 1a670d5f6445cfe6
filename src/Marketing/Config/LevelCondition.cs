namespace QuaviNia.XTime.Shop.Marketing.Config
{
    /// <summary>
    /// 会员级别条件
    /// </summary>
    public class LevelCondition
    {
        /// <summary>
        /// 只对分销商时,是否要求具有自购条件
        /// </summary>
        public bool IsSelfBuy { get; set; }

        /// <summary>
        /// 只对分销商时,自购金额
        /// </summary>
        public decimal SelfBuyMoney { get; set; }

        /// <summary>
        /// 是否销售条件
        /// </summary>
        public bool IsSell { get; set; }

        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal SellMoney { get; set; }

        /// <summary>
        /// 是否有有效客户数
        /// </summary>
        public bool IsCustomer { get; set; }

        /// <summary>
        /// 有效客户数量
        /// </summary>
        public int CustomerCount { get; set; }

        /// <summary>
        /// 是否有分销商数量
        /// </summary>
        public bool IsDistribution { get; set; }

        /// <summary>
        /// 分销商数量
        /// </summary>
        public int DistributionCount { get; set; }
    }
}
