/*
 * Logs each refund-of-split call made for an after-sale order. Each row carries its own request
 * serial number, SubOutOrderNo, together with the original business and split request numbers, the
 * returned refund numbers, the status and any error message. It has no soft delete and no audit
 * base class, so CreationTime is its only timestamp.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Order
{
    /// <summary>
    /// 退分帐记录
    /// </summary>
    public class OrderPaySplitRefundRecords : Entity<Guid>, IMultiTenant
    {
        /// <summary>
        /// 租户Id
        /// </summary>
        public Guid? TenantId { get; set; }
        /// <summary>
        /// 售后订单Id
        /// </summary>
        public Guid AfterSaleOrderId { get; internal set; }
        /// <summary>
        /// 总订单Id
        /// </summary>
        public Guid TotalOrderId { get; internal set; }
        /// <summary>
        /// 原业务ID请求交易业务编号
        /// </summary>
        [MaxLength(32)]
        public string BusinessNo { get; internal set; }
        /// <summary>
        /// 原分账请求单号
        /// </summary>
        [MaxLength(32)]
        public string OrgTradeId { get; internal set; }
        /// <summary>
        /// 子订单循环发起退款的流水号
        /// </summary>
        [MaxLength(32)]
        public string SubOutOrderNo { get; internal set; }
        /// <summary>
        /// 分账回退单号
        /// </summary>
        [MaxLength(32)]
        public string RefundOrderId { get; internal set; }

        /// <summary>
        /// 调用退分帐Id（退款Id）
        /// </summary>
        [MaxLength(32)]
        public string RefundTradeId { get; internal set; }
        /// <summary>
        /// 退分账状态
        /// </summary>
        public OrderPaySplitRefundStatus Status { get; internal set; }
        /// <summary>
        /// 异常消息
        /// </summary>
        [MaxLength(500)]
        public string Message { get; internal set; }

        /// <summary>
        /// 请求时间
        /// </summary>
        public DateTime CreationTime { get; internal set; } = DateTime.Now;

        /// <summary>
        /// EF Core uses this protected constructor to read stored rows.
        /// </summary>
        protected OrderPaySplitRefundRecords() { }
        /// <summary>
        /// Unlike the sibling split records, this constructor is public and takes creationTime
        /// explicitly. The DateTime.Now initializer is overwritten here, so the stored request time
        /// is whatever the caller passes.
        /// </summary>
        public OrderPaySplitRefundRecords(
            Guid id,
            Guid afterSaleOrderId,
            Guid totalOrderId,
            string businessNo,
            string orgTradeId,
            string subOutOrderNo,
            string refundOrderId,
            string refundTradeId,
            OrderPaySplitRefundStatus status,
            string message,
            DateTime creationTime)
            : base(id)
        {
            AfterSaleOrderId = afterSaleOrderId;
            TotalOrderId = totalOrderId;
            BusinessNo = businessNo;
            OrgTradeId = orgTradeId;
            SubOutOrderNo = subOutOrderNo;
            RefundOrderId = refundOrderId;
            RefundTradeId = refundTradeId;
            // Status and Message come straight from the caller; nothing in this constructor keeps
            // them consistent with each other.
            Status = status;
            Message = message;
            CreationTime = creationTime;
        }

    }
}
