namespace QuaviNia.XTime.Shop.Marketing.Config
{
    /// <summary>
    /// Same shape as EquityCardRecordConfig: additional information, rights and gifts.
    /// </summary>
    public class EquityCardConfig
    {
        /// <summary>
        /// 附加信息
        /// </summary>
        public string AdditionalInformation { get; set; }

        /// <summary>
        /// 权益配置
        /// </summary>
        public EquityCardRightsConfig Rights { get; set; }

        /// <summary>
        /// 会员仓库配置
        /// </summary>
        public EquityGiftConfig Gifts { get; set; }
    }
}
