/*
 * Models one order within a total order: the site, channel and number that identify it, its
 * payment, delivery, evaluation and after-sale statuses, the money breakdown, points use and key
 * timestamps. Orders settled together share a TotalOrderId, and that column, like TenantId,
 * SiteCode, ChannelCode and No, has its own non-unique index. The constructor only copies
 * arguments, so totals arrive as the caller computed them and status combinations are not checked.
 * Setters are internal, so later state changes come from code in this assembly, and
 * AuditedAggregateRoot adds ABP's audit fields.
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
    /// 订单
    /// </summary>
    [Index(nameof(TenantId))]
    [Index(nameof(SiteCode))]
    [Index(nameof(ChannelCode))]
    [Index(nameof(No))]
    [Index(nameof(TotalOrderId))]
    public class Orders : AuditedAggregateRoot<Guid>, ISoftDelete, IMultiTenant
    {
        /// <summary>
        /// 租户Id
        /// </summary>
        public Guid? TenantId { get; set; }
        /// <summary>
        /// 站点Id
        /// </summary>
        public Guid SiteId { get; internal set; }
        /// <summary>
        /// SiteCode and ChannelCode are stored alongside SiteId and ChannelId; both code columns
        /// are indexed and limited to 50 characters.
        /// </summary>
        [MaxLength(50)]
        public string SiteCode { get; internal set; }

        /// <summary>
        /// 渠道Id
        /// </summary>
        public Guid ChannelId { get; internal set; }
        /// <summary>
        /// The index on ChannelCode is non-unique, so many orders share one channel code.
        /// </summary>
        [MaxLength(50)]
        public string ChannelCode { get; internal set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        [MaxLength(32)]
        public string No { get; internal set; }

        /// <summary>
        /// 订单类型
        /// </summary>
        public OrderType Type { get; internal set; }

        /// <summary>
        /// 订单类别
        /// </summary>
        public OrderCategory Category { get; internal set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public OrderStatus Status { get; internal set; }

        /// <summary>
        /// 支付状态
        /// </summary>
        public PaymentStatus PaymentStatus { get; internal set; }

        /// <summary>
        /// 配送方式
        /// </summary>
        public DeliveryType DeliveryType { get; internal set; }

        /// <summary>
        /// 发货状态
        /// </summary>
        public DeliveryStatus DeliveryStatus { get; internal set; }

        /// <summary>
        /// 评价状态
        /// </summary>
        public EvaluateStatus EvaluateStatus { get; internal set; }

        /// <summary>
        /// 留言
        /// </summary>
        [MaxLength(200)]
        public string Message { get; internal set; }

        /// <summary>
        /// 备注
        /// </summary>
        [MaxLength(200)]
        public string Remark { get; internal set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        [Range(0, int.MaxValue)]
        public int GoodsCount { get; internal set; }

        /// <summary>
        /// 商品总金额（不包含促销金额）
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal TotalAmount { get; internal set; }

        /// <summary>
        /// 配送费用
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal DeliveryMoney { get; internal set; }

        /// <summary>
        /// 促销金额（直降促销）
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal PromotionMoney { get; internal set; }

        /// <summary>
        /// 调整前金额
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal AdjustBeforeMoney { get; internal set; }

        /// <summary>
        /// 调整金额:默认为0，当订单发生调价行为时会修改调整金额
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal AdjustMoney { get; internal set; }

        /// <summary>
        /// 订单支付金额
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal TotalPayMoney { get; internal set; }

        /// <summary>
        /// 余额抵扣金额
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal BalancePayMoney { get; internal set; }

        /// <summary>
        /// 积分抵扣金额
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal PointsDeductionMoney { get; internal set; }

        /// <summary>
        /// 使用的积分
        /// </summary>
        [Range(0, int.MaxValue)]
        public int UsedPoints { get; internal set; }

        /// <summary>
        /// 付款时间
        /// </summary>
        public DateTime PayDate { get; internal set; }

        /// <summary>
        /// 配送时间
        /// </summary>
        public DateTime DeliveryTime { get; internal set; }

        /// <summary>
        /// 签收时间
        /// </summary>
        public DateTime SignTime { get; internal set; }

        /// <summary>
        /// 完成时间
        /// </summary>
        public DateTime FinishTime { get; internal set; }

        /// <summary>
        /// 关闭时间
        /// </summary>
        public DateTime CloseTime { get; internal set; }

        /// <summary>
        /// 是否锁定
        /// </summary>
        public bool IsLock { get; internal set; }

        /// <summary>
        /// 是否已评价
        /// </summary>
        public bool IsEvaluate { get; internal set; }

        /// <summary>
        /// 是否启用退款
        /// </summary>
        public bool IsEnableRefund { get; internal set; }


        /// <summary>
        /// 是否开具发票
        /// </summary>
        public bool IsInvoice { get; internal set; }


        /// <summary>
        /// 总订单Id（一起结算的订单会有相同的总订单Id）
        /// </summary>
        public Guid TotalOrderId { get; internal set; }

        /// <summary>
        /// 售后状态
        /// </summary>
        public AfterSaleStatus AfterSaleStatus { get; internal set; }

        /// <summary>
        /// 订单来源
        /// </summary>
        public OrderSource OrderSource { get; internal set; }

        /// <summary>
        /// 满减满折
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal FullMuchDiscountAmount { get; internal set; }

        /// <summary>
        /// 第N件折扣
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal NthDiscountAmount { get; internal set; }

        /// <summary>
        /// 套装
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal PackageDiscountAmount { get; internal set; }
        /// <summary>
        /// 限时折扣
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal TimeLimitAmount { get; internal set; }
        /// <summary>
        /// 团购
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal GroupBuyDiscountAmount { get; internal set; }
        /// <summary>
        /// 加价购
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal ExtraBuyAmount { get; internal set; }
        /// <summary>
        /// 秒杀
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal SecKillAmount { get; internal set; }



        /// <summary>
        /// 已删除
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// EF Core uses this protected constructor to materialize orders from the database.
        /// </summary>
        protected Orders() { }

        /// <summary>
        /// TenantId and IsDeleted are not parameters, so a new order starts not deleted and gets
        /// its TenantId separately. The trailing parameters are optional: adjustBeforeMoney and the
        /// seven promotion amounts default to 0, afterSaleStatus to NoAfterSales and orderSource to
        /// Total. A caller that passes only the required arguments therefore gets an order with no
        /// after-sale state and no promotion breakdown.
        /// </summary>
        public Orders(Guid id,
            Guid siteId,
            string siteCode,
            Guid channelId,
            string channelCode,
            string no,
            OrderType type,
            OrderCategory category,
            OrderStatus status,
            PaymentStatus paymentStatus,
            DeliveryType deliveryType,
            DeliveryStatus deliveryStatus,
            EvaluateStatus evaluateStatus,
            string message,
            string remark,
            int goodsCount,
            decimal totalAmount,
            decimal deliveryMoney,
            decimal promotionMoney,
            decimal adjustMoney,
            decimal totalPayMoney,
            decimal balancePayMoney,
            decimal pointsDeductionMoney,
            int usedPoints,
            DateTime payDate,
            DateTime deliveryTime,
            DateTime signTime,
            DateTime finishTime,
            DateTime closeTime,
            bool isLock,
            bool isEvaluate,
            bool isEnableRefund,
             bool isInvoice,
            Guid totalOrderId,
            decimal adjustBeforeMoney = 0,
            AfterSaleStatus afterSaleStatus = AfterSaleStatus.NoAfterSales,
            OrderSource orderSource = OrderSource.Total,
             decimal fullMuchDiscountAmount = 0,
          decimal nthDiscountAmount = 0,
          decimal packageDiscountAmount = 0,
          decimal timeLimitAmount = 0,
          decimal groupBuyDiscountAmount = 0,
          decimal extraBuyAmount = 0,
          decimal secKillAmount = 0) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            ChannelId = channelId;
            ChannelCode = channelCode;
            // No is stored as given; its index is non-unique, so this class does not stop two
            // orders from sharing a number.
            No = no;
            Type = type;
            Category = category;
            Status = status;
            PaymentStatus = paymentStatus;
            DeliveryType = deliveryType;
            DeliveryStatus = deliveryStatus;
            EvaluateStatus = evaluateStatus;
            Message = message;
            Remark = remark;
            // Range(0, int.MaxValue) on GoodsCount and UsedPoints is a data-annotation rule
            // checked during validation. This assignment does not enforce it, so a negative
            // argument is stored as passed.
            GoodsCount = goodsCount;
            // The money properties map to decimal(18,2): up to 16 integer digits and 2 fractional
            // digits. An amount such as 12.345 therefore cannot be stored exactly as passed.
            TotalAmount = totalAmount;
            DeliveryMoney = deliveryMoney;
            PromotionMoney = promotionMoney;
            // AdjustMoney is required, but the matching AdjustBeforeMoney is optional and defaults
            // to 0 when the caller leaves it out.
            AdjustMoney = adjustMoney;
            TotalPayMoney = totalPayMoney;
            BalancePayMoney = balancePayMoney;
            PointsDeductionMoney = pointsDeductionMoney;
            UsedPoints = usedPoints;
            // All five event timestamps are non-nullable DateTime, so the caller must pass a value
            // even for events that have not happened yet; default(DateTime) is DateTime.MinValue.
            PayDate = payDate;
            DeliveryTime = deliveryTime;
            SignTime = signTime;
            FinishTime = finishTime;
            CloseTime = closeTime;
            IsLock = isLock;
            IsEvaluate = isEvaluate;
            IsEnableRefund = isEnableRefund;
            IsInvoice = isInvoice;
            // TotalOrderId is the value that the split, refund, callback and total-invoice records
            // in this namespace also carry, which links them to this group of orders.
            TotalOrderId = totalOrderId;
            AdjustBeforeMoney = adjustBeforeMoney;
            AfterSaleStatus = afterSaleStatus;
            OrderSource = orderSource;
            // The seven per-promotion amounts are stored separately; nothing here adds them into
            // PromotionMoney or TotalPayMoney.
            FullMuchDiscountAmount = fullMuchDiscountAmount;
            NthDiscountAmount = nthDiscountAmount;
            PackageDiscountAmount = packageDiscountAmount;
            TimeLimitAmount = timeLimitAmount;
            GroupBuyDiscountAmount = groupBuyDiscountAmount;
            ExtraBuyAmount = extraBuyAmount;
            SecKillAmount = secKillAmount;

        }


    }




}
