/*
 * Settings shapes for distribution levels. A level pairs a qualifying condition with a list of
 * commission percentages. In the condition, each Is… flag sits beside the threshold value it goes
 * with: shop money, customer count or count of directly referred distributors.
 */
using System.Collections.Generic;

namespace QuaviNia.XTime.Shop.Config
{
    public class DistributionLevelConfig
    {
        public ShopLevelCondition Condition { get; set; }
        /// <summary>
        /// Each entry gives a Percent for one Layer.
        /// </summary>
        public List<ShopCommissionConfig> CommissionConfigList { get; set; }
    }

    public class ShopLevelCondition
    {
        public bool IsShopMoney { get; set; }
        public decimal ShopMoney { get; set; }
        public bool IsCustomer { get; set; }
        public int CustomerCount { get; set; }
        /// <summary>
        /// 是否直推分销商
        /// </summary>
        public bool IsDistribution { get; set; }
        /// <summary>
        /// 直推分销商数量
        /// </summary>
        public int DistributionCount { get; set; }
    }

    public class ShopCommissionConfig
    {
        /// <summary>
        /// 级数
        /// </summary>
        public int Layer { get; set; }
        public decimal Percent { get; set; }
    }
}
