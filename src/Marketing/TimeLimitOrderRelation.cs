/*
 * Links an order to a time-limited special-price promotion. It stores the promotion id, the
 * promotion's goods entry in TLPGoodsId, the goods and SKU, the quantity, the total paid, the
 * order's id and number, the purchase type, the member, the payment status and the creation time.
 * It is a plain multi-tenant entity with public setters. It declares no index attributes, so
 * lookups by promotion, order or user have no indexes defined in this class.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 限时特价订单关系表
    /// </summary>
    public class TimeLimitOrderRelation : Entity<Guid>, IMultiTenant
    {
        public Guid? TenantId { get; set; }

        /// <summary>
        /// 限时特价 promotion id
        /// </summary>
        public Guid PromotionId { get; set; }
        /// <summary>
        ///  限时特价商品的id
        /// </summary>
        public Guid TLPGoodsId { get; set; }
        /// <summary>
        ///  商品的id
        /// </summary>
        public Guid GoodsId { get; set; }
        /// <summary>
        ///  商品多规格的id
        /// </summary>
        public Guid SkuId { get; set; }
        /// <summary>
        ///  数量
        /// </summary>
        public int GoodSkuCount { get; set; }
        /// <summary>
        ///  支付总金额
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal TotalPayMoney { get; set; }
        /// <summary>
        /// 订单表的id
        /// </summary>
        public Guid OrderId { get; set; }
        /// <summary>
        /// 订单表的编号
        /// </summary>
        [MaxLength(100)]
        public string No { get; set; }
        /// <summary>
        ///  类型（优先级 排队 普通）
        /// </summary>
        public TimeLimitType Type { get; set; }
        /// <summary>
        ///  会员id
        /// </summary>
        public Guid UserId { get; set; }
        /// <summary>
        ///  订单支付状态
        /// </summary>
        public PaymentStatus Status { get; set; }
        /// <summary>
        ///  创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 逻辑删除标记
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// 由Selsect方法直接加载的DTO请使用该构造器
        /// </summary>
        protected TimeLimitOrderRelation()
        {
        }

        public TimeLimitOrderRelation(Guid id, Guid promotionId, Guid tlpGoodsId, Guid goodsId, Guid skuId, int goodSkuCount,
            decimal totalPayMoney, Guid orderId, string no, TimeLimitType type, Guid userId,
            PaymentStatus status, DateTime createTime) : base(id)
        {
            PromotionId = promotionId;
            TLPGoodsId = tlpGoodsId;
            GoodsId = goodsId;
            SkuId = skuId;
            // GoodSkuCount and TotalPayMoney are independent inputs, and the total is not computed
            // from the quantity here. The decimal(18,2) column keeps two fractional digits; for
            // example, 3 items at 9.99 arrive as 29.97 and are stored that way.
            GoodSkuCount = goodSkuCount;
            TotalPayMoney = totalPayMoney;
            OrderId = orderId;
            No = no;
            Type = type;
            UserId = userId;
            Status = status;
            // CreateTime is supplied by the caller, because this entity has no audit base class to
            // stamp it.
            CreateTime = createTime;
        }
    }
}
