namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>权益卡获取方式：0 免费或积分兑换，1 付费</summary>
    public enum EquityCardGetType
    {
        /// <summary>免费</summary>
        Free = 0,
        /// <summary>付费</summary>
        Payment = 1,
        /// <summary>累计开通：价格为 0，按累计付款次数、金额和积分门槛</summary>
        Accumulate = 2
    }
}
