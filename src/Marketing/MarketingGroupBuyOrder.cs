/*
 * Records one customer's order inside a group-buy. It links the group through GroupBuyId and also
 * stores the marketing activity, the total order, the customer, the goods and SKU, and the order's
 * payment status. Like the group entity, it has no audit fields or soft delete, and every business
 * field sits behind an internal setter. The indexes on group, total order and marketing id support
 * finding all orders of a group, or the group behind an order. UserId carries no index attribute.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 拼团订单
    /// </summary>
    [Index(nameof(TenantId))]
    [Index(nameof(SiteCode))]
    [Index(nameof(ChannelCode))]
    [Index(nameof(MarketingId))]
    [Index(nameof(GroupBuyId))]
    [Index(nameof(TotalOrderId))]
    [Index(nameof(GoodsId))]
    [Index(nameof(SkuId))]
    public class MarketingGroupBuyOrder : Entity<Guid>, IMultiTenant
    {
        public Guid? TenantId { get; set; }

        public Guid SiteId { get; internal set; }
        /// <summary>
        /// 站点code(funnel微站：系统id)
        /// </summary>
        [MaxLength(50)]
        public string SiteCode { get; internal set; }

        public Guid ChannelId { get; internal set; }
        /// <summary>
        /// 渠道code(funnel渠道：系统id)
        /// </summary>
        [MaxLength(50)]
        public string ChannelCode { get; internal set; }

        /// <summary>
        /// 营销id
        /// </summary>
        public Guid MarketingId { get; internal set; }

        /// <summary>
        /// 拼团(开团)id
        /// </summary>
        public Guid GroupBuyId { get; internal set; }

        /// <summary>
        /// 总订单id
        /// </summary>
        public Guid TotalOrderId { get; internal set; }

        /// <summary>
        /// 顾客id
        /// </summary>
        public Guid UserId { get; internal set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public Guid GoodsId { get; internal set; }

        /// <summary>
        /// skuid
        /// </summary>
        public Guid SkuId { get; internal set; }

        /// <summary>
        /// 订单支付状态
        /// </summary>
        public PaymentStatus PaymentStatus { get; internal set; }

        /// <summary>
        /// 由Selsect方法直接加载的DTO请使用该构造器
        /// </summary>
        protected MarketingGroupBuyOrder()
        {
        }

        /// <summary>
        /// The caller supplies the Guid and every link. GroupBuyId and MarketingId are plain Guid
        /// values with no navigation property in this class, and the constructor does not check
        /// them against any MarketingGroupBuy row.
        /// </summary>
        public MarketingGroupBuyOrder(Guid id, Guid siteId, string siteCode, Guid channelId, string channelCode,
            Guid marketingId, Guid groupBuyId, Guid totalOrderId, Guid userId, Guid goodsId, Guid skuId, 
            PaymentStatus paymentStatus) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            ChannelId = channelId;
            ChannelCode = channelCode;
            MarketingId = marketingId;
            GroupBuyId = groupBuyId;
            TotalOrderId = totalOrderId;
            UserId = userId;
            GoodsId = goodsId;
            SkuId = skuId;
            // PaymentStatus is the only state set at construction. Later changes must come from
            // code in this assembly, because the setter is internal.
            PaymentStatus = paymentStatus;
        }
    }
}
