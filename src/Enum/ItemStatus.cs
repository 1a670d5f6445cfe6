namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>LinkedMall 商品状态 1：有效 0：下架 3：作废</summary>
    public enum ItemStatus
    {
        /// <summary>下架</summary>
        None = 0,
        /// <summary>有效</summary>
        Valid = 1,
        /// <summary>作废</summary>
        Invalid = 3
    }
}
