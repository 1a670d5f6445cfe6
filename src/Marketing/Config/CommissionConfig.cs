namespace QuaviNia.XTime.Shop.Marketing.Config
{
    /// <summary>
    /// 佣金配置
    /// </summary>
    public class CommissionConfig
    {
        /// <summary>
        /// 分成层级
        /// </summary>
        public int Layer { get; set; }

        /// <summary>
        /// 分成比例
        /// </summary>
        public decimal Percent { get; set; }
    }
}
