namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>售后订单操作人类型；User 与 Buyer、Business 与 Manage 各是同一类操作人。</summary>
    public enum OperatorType
    {
        /// <summary>买家</summary>
        User = 0,
        Buyer = User,
        /// <summary>商家</summary>
        Business = 1,
        Manage = Business,
        /// <summary>系统</summary>
        System = 2
    }
}
