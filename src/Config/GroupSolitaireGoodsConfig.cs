using System;

namespace QuaviNia.XTime.Shop.Config
{
    /// <summary>
    /// One paid group-buy entry: who paid, when, and how many of which goods. Name and ids are
    /// stored side by side, so a renamed goods item keeps its old name here.
    /// </summary>
    public class GroupSolitaireGoodsConfig
    {
        /// <summary>
        /// 用户id
        /// </summary>
        public Guid UserId { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 支付时间
        /// </summary>
        public DateTime PayDate { get; set; }
        /// <summary>
        /// 商品id
        /// </summary>
        public Guid GoodsId { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodsName { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public int Count { get; set; }
    }
}
