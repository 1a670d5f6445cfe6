/*
 * Holds aggregate figures for one time-limited promotion, keyed by promotion Id and TimeLimitType:
 * participants, orders, paid amount, views and shares. Every property has a public setter, and the
 * constructor takes starting values for all counters, so updating the counts is left to the code
 * that loads and saves the record.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 限时促销活动统计
    /// </summary>
    public class TimeLimitPromotionStatistic : Entity<Guid>,  IMultiTenant
    {
        public Guid? TenantId { get; set; }
        /// <summary>
        /// 限时促销Id
        /// </summary>
        public Guid PromotionId { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public TimeLimitType Type { get; set; }
        /// <summary>
        /// 参与人数
        /// </summary>
        public int NumberOfParticipants { get; set; }
        /// <summary>
        /// 下单数量
        /// </summary>
        public int NumberOfOrders { get; set; }
        /// <summary>
        /// 成交金额
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal PaymentAmount { get; set; }

        /// <summary>
        /// 浏览次数
        /// </summary>
        public int NumberOfViews { get; set; }
        /// <summary>
        /// 分享次数
        /// </summary>
        public int NumberOfShares { get; set; }

        protected TimeLimitPromotionStatistic()
        {

        }

        /// <summary>
        /// All counters are taken as given, including zero or negative values. PaymentAmount is
        /// stored with two decimal places, as its column type defines.
        /// </summary>
        public TimeLimitPromotionStatistic(Guid id,
            Guid promotionId,
            TimeLimitType type,
            int numberOfParticipants,
            int numberOfOrders,
            decimal paymentAmount,
            int numberOfViews,
            int numberOfShares) : base(id)
        {
            PromotionId = promotionId;
            Type = type;
            NumberOfParticipants = numberOfParticipants;
            NumberOfOrders = numberOfOrders;
            PaymentAmount = paymentAmount;
            NumberOfViews = numberOfViews;
            NumberOfShares = numberOfShares;
        }
    }
}
