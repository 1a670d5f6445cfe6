namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>商品参与方式</summary>
    public enum ShopMarketingGoodsJoinType
    {
        /// <summary>全部商品，默认</summary>
        ALL = 0,
        /// <summary>按商品收藏单</summary>
        ByCollect = 1,
        /// <summary>单个商品</summary>
        IndividualGoods = 2
    }
}
