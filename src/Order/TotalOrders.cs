/*
 * Defines the total order aggregate, an ABP audited aggregate root with a Guid key that supports
 * soft delete and tenant filtering. It is mapped to an EF Core table with single-column indexes on
 * tenant, site code, channel code and total number. It holds site and channel identity, status
 * enums, money totals, per-promotion discount amounts, points usage and lifecycle times. Values
 * come in through one positional constructor and afterwards change only through internal setters,
 * except TenantId and IsDeleted, which have public setters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Order
{
    /// <summary>
    /// These Index attributes are non-unique by default, so TotalNo is indexed for lookup but
    /// repeated numbers are not rejected by the database.
    /// </summary>
    [Index(nameof(TenantId))]
    [Index(nameof(SiteCode))]
    [Index(nameof(ChannelCode))]
    [Index(nameof(TotalNo))]
    public class TotalOrders : AuditedAggregateRoot<Guid>, ISoftDelete, IMultiTenant
    {
        public Guid? TenantId { get; set; }
        public Guid SiteId { get; internal set; }

        /// <summary>
        /// The length limits (50 here and for ChannelCode, 32 for TotalNo) set the column size and
        /// DataAnnotations validation; the constructor does not check them.
        /// </summary>
        [MaxLength(50)]
        public string SiteCode { get; internal set; }

        public Guid ChannelId { get; internal set; }

        [MaxLength(50)]
        public string ChannelCode { get; internal set; }

        [MaxLength(32)]
        public string TotalNo { get; internal set; }

        public OrderStatus Status { get; internal set; }
        public PaymentStatus PaymentStatus { get; internal set; }
        public DeliveryType DeliveryType { get; internal set; }

        /// <summary>
        /// decimal(18,2) keeps two decimal places and at most 16 digits before the point, so the
        /// largest value is 9999999999999999.99; every money field below uses the same type.
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal TotalAmount { get; internal set; }

        [Column(TypeName = "decimal(18,2)")]
        public decimal TotalDeliveryMoney { get; internal set; }

        [Column(TypeName = "decimal(18,2)")]
        public decimal PromotionMoney { get; internal set; }

        [Column(TypeName = "decimal(18,2)")]
        public decimal AdjustBeforeMoney { get; internal set; }

        [Column(TypeName = "decimal(18,2)")]
        public decimal AdjustMoney { get; internal set; }

        [Column(TypeName = "decimal(18,2)")]
        public decimal TotalPayMoney { get; internal set; }

        [Column(TypeName = "decimal(18,2)")]
        public decimal PointsDeductionMoney { get; internal set; }

        /// <summary>
        /// The Range attribute declares 0 to int.MaxValue for validation; the constructor assigns
        /// usedPoints without checking it.
        /// </summary>
        [Range(0, int.MaxValue)]
        public int UsedPoints { get; internal set; }
        /// <summary>
        /// The lifecycle times are non-nullable DateTime, so the constructor must be given a value
        /// for each one even before that event has happened.
        /// </summary>
        public DateTime PayDate { get; internal set; }
        public DateTime DeliveryTime { get; internal set; }
        public DeliveryStatus DeliveryStatus { get; internal set; }
        public DateTime SignTime { get; internal set; }
        public DateTime FinishTime { get; internal set; }
        public DateTime CloseTime { get; internal set; }
        public EvaluateStatus EvaluateStatus { get; internal set; }

        [Column(TypeName = "decimal(18,2)")]
        public decimal FullMuchDiscountAmount { get; internal set; }
        [Column(TypeName = "decimal(18,2)")]
        public decimal NthDiscountAmount { get; internal set; }
        [Column(TypeName = "decimal(18,2)")]
        public decimal PackageDiscountAmount { get; internal set; }
        [Column(TypeName = "decimal(18,2)")]
        public decimal TimeLimitAmount { get; internal set; }
        [Column(TypeName = "decimal(18,2)")]
        public decimal GroupBuyDiscountAmount { get; internal set; }
        [Column(TypeName = "decimal(18,2)")]
        public decimal ExtraBuyAmount { get; internal set; }
        [Column(TypeName = "decimal(18,2)")]
        public decimal SecKillAmount { get; internal set; }
        public AfterSaleStatus AfterSaleStatus { get; internal set; }

        public OrderCategory Category { get; internal set; }

        public OrderType Type { get; internal set; }

        /// <summary>
        /// Part of ISoftDelete; with ABP's data filter, rows set to true are hidden from normal
        /// queries instead of being removed.
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// The parameterless constructor stays protected for EF Core materialization; application
        /// code uses the full constructor.
        /// </summary>
        protected TotalOrders()
        {

        }

        /// <summary>
        /// Many adjacent parameters share the decimal or DateTime type, so a positional call that
        /// swaps two of them, such as promotionMoney and adjustBeforeMoney, still compiles; named
        /// arguments avoid that.
        /// </summary>
        public TotalOrders(Guid id,
            Guid siteId, string siteCode, Guid channelId, string channelCode, string totalNo, OrderStatus status,
            PaymentStatus paymentStatus, DeliveryType deliveryType, decimal totalAmount,
            decimal totalDeliveryMoney, decimal promotionMoney, decimal adjustBeforeMoney, decimal adjustMoney,
            decimal totalPayMoney, decimal pointsDeductionMoney,
            int usedPoints, DateTime payDate, DateTime deliveryTime,
            DeliveryStatus deliveryStatus, DateTime signTime, DateTime finishTime, DateTime closeTime,
            EvaluateStatus evaluateStatus, decimal fullMuchDiscountAmount, decimal nthDiscountAmount,
            decimal packageDiscountAmount, decimal timeLimitAmount, decimal groupBuyDiscountAmount,
            decimal extraBuyAmount, decimal secKillAmount, OrderCategory category,
            AfterSaleStatus afterSaleStatus, OrderType type
        ) : base(id)
        {
            // Each parameter is copied as given, with no validation or derivation; totals are not
            // recomputed from the discount amounts, and TenantId stays null until it is assigned.
            SiteId = siteId;
            SiteCode = siteCode;

            ChannelId = channelId;

            ChannelCode = channelCode;

            TotalNo = totalNo;

            Status = status;

            PaymentStatus = paymentStatus;

            DeliveryType = deliveryType;

            TotalAmount = totalAmount;

            TotalDeliveryMoney = totalDeliveryMoney;

            AdjustBeforeMoney = adjustBeforeMoney;

            AdjustMoney = adjustMoney;

            TotalPayMoney = totalPayMoney;

            PromotionMoney = promotionMoney;

            PointsDeductionMoney = pointsDeductionMoney;

            UsedPoints = usedPoints;

            PayDate = payDate;
            DeliveryTime = deliveryTime;
            DeliveryStatus = deliveryStatus;
            SignTime = signTime;
            FinishTime = finishTime;
            CloseTime = closeTime;
            EvaluateStatus = evaluateStatus;
            FullMuchDiscountAmount = fullMuchDiscountAmount;
            NthDiscountAmount = nthDiscountAmount;
            PackageDiscountAmount = packageDiscountAmount;
            TimeLimitAmount = timeLimitAmount;
            GroupBuyDiscountAmount = groupBuyDiscountAmount;
            ExtraBuyAmount = extraBuyAmount;
            SecKillAmount = secKillAmount;
            Category = category;
            AfterSaleStatus = afterSaleStatus;
            Type = type;
        }
    }
}
