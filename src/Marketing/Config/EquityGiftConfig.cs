using System;
using System.Collections.Generic;

namespace QuaviNia.XTime.Shop.Marketing.Config
{
    /// <summary>
    /// 6.会员权益专属权益
    /// </summary>
    public class EquityGiftConfig
    {
        /// <summary>
        /// 赠送积分
        /// </summary>
        public float PresentPoints { get; set; }

        /// <summary>
        ///赠送红包
        /// </summary>
        public float PresentRedEnvelopes { get; set; }

        /// <summary>
        ///赠送优惠券
        /// </summary>
        public List<PresentCoupon> PresentCouponList { get; set; }

        /// <summary>
        ///生日赠送优惠券
        /// </summary>
        public List<PresentCoupon> BirthDayPresentCouponList { get; set; }

        /// <summary>
        ///赠送商品
        /// </summary>
        public List<PresentGoods> PresentGoodsList { get; set; }
    }

    /// <summary>
    /// 优惠券
    /// </summary>
    public class PresentCoupon
    {
        /// <summary>
        /// 券ID
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 券名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 缩略图
        /// </summary>
        public string Thumb { get; set; }
    }

    /// <summary>
    /// 商品
    /// </summary>
    public class PresentGoods
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public Guid ProductId { get; set; }

        /// <summary>
        /// SKUID   
        /// </summary>
        public Guid SKUId { get; set; }

        /// <summary>
        /// 商品名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 缩略图
        /// </summary>
        public string Thumb { get; set; }
    }
}
