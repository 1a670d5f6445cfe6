/*
 * Holds the aggregate figures for one marketing activity: participants, orders, paid amount, views
 * and shares, tagged with the activity id and marketing type. The constructor is internal and
 * every figure has an internal setter, so only code in this assembly can create a row or change
 * the counts. It has no audit fields or soft delete. The tenant and marketing-id indexes support
 * fetching an activity's figures.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 营销数据统计详情
    /// </summary>
    [Index(nameof(TenantId))]
    [Index(nameof(MarketingId))]
    public class MarketingStatistic : Entity<Guid>, IMultiTenant
    {
        public Guid? TenantId { get; set; }

        /// <summary>
        /// 营销id
        /// </summary>
        public Guid MarketingId { get; internal set; }

        /// <summary>
        /// 营销类型
        /// </summary>
        public ShopMarketingType Type { get; internal set; }

        /// <summary>
        /// 参与人数
        /// </summary>
        [Range(0, int.MaxValue)]
        public int NumberOfParticipants { get; internal set; }

        /// <summary>
        /// 订单数
        /// </summary>
        [Range(0, int.MaxValue)]
        public int NumberOfOrders { get; internal set; }

        /// <summary>
        /// 支付金额
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal PaymentAmount { get; internal set; }

        /// <summary>
        /// 浏览量
        /// </summary>
        [Range(0, int.MaxValue)]
        public int NumberOfViews { get; internal set; }

        /// <summary>
        /// 分享次数
        /// </summary>
        [Range(0, int.MaxValue)]
        public int NumberOfShares { get; internal set; }

        /// <summary>
        /// 由Selsect方法直接加载的DTO请使用该构造器
        /// </summary>
        protected MarketingStatistic()
        {
        }

        /// <summary>
        /// Initial figures are taken as given, and the Range attributes do not stop negative counts
        /// at this point. PaymentAmount lands in a decimal(18,2) column, so a value such as 12.345
        /// cannot keep its third fractional digit.
        /// </summary>
        internal MarketingStatistic(Guid id, Guid marketingId, ShopMarketingType type, int numberOfParticipants, 
            int numberOfOrders, decimal paymentAmount, int numberOfViews, int numberOfShares) : base(id)
        {
            MarketingId = marketingId;
            Type = type;
            NumberOfParticipants = numberOfParticipants;
            NumberOfOrders = numberOfOrders;
            PaymentAmount = paymentAmount;
            NumberOfViews = numberOfViews;
            NumberOfShares = numberOfShares;
        }
    }
}
