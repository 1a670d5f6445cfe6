namespace QuaviNia.XTime.Shop.Marketing.Config
{
    /// <summary>
    /// 权益配置
    /// </summary>
    public class EquityCardRightsConfig
    {
        /// <summary>
        /// 满足包邮条件的订单金额
        /// </summary>
        public float FreeShippingThreshold { get; set; }

        /// <summary>
        /// 商城消费折扣
        /// </summary>
        public float ShoppingDiscount { get; set; }

        /// <summary>
        /// 积分倍率
        /// </summary>
        public float PointMagnification { get; set; }
    }
}
