/*
 * Stores one after-sales request for a single order goods line: its type, reason, goods state,
 * requested count and refund amount. Each request is tied to its total order, its order, and the
 * merchant site and channel. As an ABP audited aggregate root it gets creation and modification
 * audit fields from the base class. Because it implements soft delete and multi-tenancy, ABP's
 * data filters hide deleted rows and other tenants' rows from normal queries. Refund records in
 * AfterSalesOrderRefund point back here by id. The constructor only copies its arguments, and
 * every business field has an internal setter.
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
    /// 售后表
    /// </summary>

    [Index(nameof(TenantId))]
    [Index(nameof(SiteCode))]
    [Index(nameof(ChannelCode))]
    [Index(nameof(AfterSaleStatus))]
    [Index(nameof(AfterSaleType))]
    [Index(nameof(TotalOrderId))]
    [Index(nameof(OrderId))]
    [Index(nameof(ShopOrderGoodsId))]
    public class AfterSalesOrders : AuditedAggregateRoot<Guid>, ISoftDelete, IMultiTenant
    {
        /// <summary>
        /// The constructor does not set this, so it stays null until something assigns it. Unlike
        /// the business fields, its public setter lets code outside the assembly assign it.
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// Setting this to true soft-deletes the row, and ABP's ISoftDelete filter then leaves it
        /// out of normal queries.
        /// </summary>
        public bool IsDeleted { get; set; }

        public Guid SiteId { get; internal set; }

        /// <summary>
        /// 商家编码
        /// </summary>
        [MaxLength(50)]
        public string SiteCode { get; internal set; }

        public Guid ChannelId { get; internal set; }

        /// <summary>
        /// 渠道编码
        /// </summary>
        [MaxLength(50)]
        public string ChannelCode { get; internal set; }

        /// <summary>
        /// 售后单号
        /// </summary>
        [MaxLength(32)]
        public string No { get; internal set; }

        /// <summary>
        /// The four status enums are stored independently, and no method here moves one status in
        /// step with another.
        /// </summary>
        public AfterSaleStatus AfterSaleStatus { get; internal set; }

        public RefundStatus RefundStatus { get; internal set; }

        public AfterSaleType AfterSaleType { get; internal set; }

        public AfterSaleGoodsStatus AfterSaleGoodsStatus { get; internal set; }

        /// <summary>
        /// 售后原因
        /// </summary>
        [MaxLength(80)]
        public string AfterSaleReason { get; internal set; }

        /// <summary>
        /// 申请说明
        /// </summary>
        [MaxLength(200)]
        public string Message { get; internal set; }

        /// <summary>
        /// 申请图片
        /// </summary>
        [MaxLength(1000)]
        public string Images { get; internal set; }

        /// <summary>
        /// 售后商品数量
        /// </summary>
        [Range(1, int.MaxValue)]
        public int AfterSalesCount { get; internal set; }

        /// <summary>
        /// 退款金额
        /// </summary>
        [Range(0d, 7.922816251426434e+28)]
        [Column(TypeName = "decimal(18,2)")]
        public decimal RefundMoney { get; internal set; }

        /// <summary>
        /// 完成时间
        /// </summary>
        public DateTime FinishTime { get; internal set; }

        /// <summary>
        /// 关闭时间
        /// </summary>
        public DateTime CloseTime { get; internal set; }

        public Guid TotalOrderId { get; internal set; }

        /// <summary>
        /// 总订单编号
        /// </summary>
        [MaxLength(32)]
        public string TotalNo { get; internal set; }

        public Guid OrderId { get; internal set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        [MaxLength(32)]
        public string OrderNo { get; internal set; }

        /// <summary>
        /// Identifies the single order goods line this request covers; AfterSalesCount refers to
        /// units of that line.
        /// </summary>
        public Guid ShopOrderGoodsId { get; internal set; }

        public OperatorType OperatorType { get; internal set; }

        /// <summary>
        /// EF Core uses this to create instances from rows before it sets their properties.
        /// </summary>
        protected AfterSalesOrders() { }

        /// <summary>
        /// FinishTime and CloseTime are non-nullable, so a request that is not yet finished or
        /// closed still needs a value here; passing default gives DateTime.MinValue. Arguments go
        /// to the properties of the same name without checks, so MaxLength and Range limits are not
        /// enforced at this point.
        /// </summary>
        public AfterSalesOrders(Guid id
            , Guid siteId
            , string siteCode
            , Guid channelId
            , string channelCode
            , string no
            , AfterSaleStatus afterSaleStatus
            , RefundStatus refundStatus
            , AfterSaleType afterSaleType
            , AfterSaleGoodsStatus afterSaleGoodsStatus
            , string afterSaleReason
            , string message
            , string images
            , int afterSalesCount
            , decimal refundMoney
            , DateTime finishTime
            , DateTime closeTime
            , Guid totalOrderId
            , string totalNo
            , Guid orderId
            , string orderNo
            , Guid shopOrderGoodsId
            , OperatorType operatorType
        ) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            ChannelId = channelId;
            ChannelCode = channelCode;
            No = no;
            AfterSaleStatus = afterSaleStatus;
            RefundStatus = refundStatus;
            AfterSaleType = afterSaleType;
            AfterSaleGoodsStatus = afterSaleGoodsStatus;
            AfterSaleReason = afterSaleReason;
            Message = message;
            Images = images;
            AfterSalesCount = afterSalesCount;
            RefundMoney = refundMoney;
            FinishTime = finishTime;
            CloseTime = closeTime;
            TotalOrderId = totalOrderId;
            TotalNo = totalNo;
            OrderId = orderId;
            OrderNo = orderNo;
            ShopOrderGoodsId = shopOrderGoodsId;
            OperatorType = operatorType;
        }
    }
}
