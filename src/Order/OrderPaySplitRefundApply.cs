/*
 * Stores a refund application raised for an after-sale order against a split payment: the total
 * order and the original split request it reverses, the refund amount and reason, and the
 * application's status and failure text. As an ABP AuditedAggregateRoot it also gets creation and
 * modification audit fields and a concurrency stamp maintained by ABP. ISoftDelete and
 * IMultiTenant place it under ABP's soft-delete and tenant filters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Order
{
    /// <summary>
    /// 退款申请记录
    /// </summary>
    public class OrderPaySplitRefundApply : AuditedAggregateRoot<Guid>, IMultiTenant, ISoftDelete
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
        /// 申请客户端Id
        /// </summary>
        public Guid? ApplicationClientId { get; internal set; }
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
        /// 退单Id
        /// </summary>
        [MaxLength(32)]
        public string RefundOrderId { get; internal set; }

        /// <summary>
        /// 调用退分帐Id（退款Id）
        /// </summary>
        [MaxLength(32)]
        public string RefundTradeId { get; internal set; }

        /// <summary>
        /// 退款金额
        /// </summary>
        public int RefundAmount { get; set; }

        /// <summary>
        /// 退款原因
        /// </summary>
        [MaxLength(80)]
        public string RefundReason { get; set; }
        /// <summary>
        /// 退款申请状态
        /// </summary>
        public OrderPaySplitRefundApplyStatus Status { get; internal set; }
        /// <summary>
        /// 失败原因
        /// </summary>
        [MaxLength(500)]
        public string ErrorMsg { get; internal set; }
        /// <summary>
        /// 是否已删除
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// EF Core uses this protected constructor to load applications.
        /// </summary>
        protected OrderPaySplitRefundApply() { }
        /// <summary>
        /// The constructor is internal, so only this assembly can create applications. TenantId and
        /// IsDeleted are not parameters: IsDeleted starts false and TenantId is assigned
        /// separately.
        /// </summary>
        internal OrderPaySplitRefundApply(
           Guid id,
           Guid afterSaleOrderId,
           Guid? applicationClientId,
           Guid totalOrderId,
           string businessNo,
           string orgTradeId,
           string refundOrderId,
           string refundTradeId,
           int refundAmount,
           string refundReason,
           OrderPaySplitRefundApplyStatus status,
           string errorMsg)
            : base(id)
        {
            AfterSaleOrderId = afterSaleOrderId;
            ApplicationClientId = applicationClientId;
            TotalOrderId = totalOrderId;
            BusinessNo = businessNo;
            OrgTradeId = orgTradeId;
            RefundOrderId = refundOrderId;
            RefundTradeId = refundTradeId;
            // Unlike the other business fields, RefundAmount and RefundReason have public setters,
            // so code outside this assembly can change them after creation. RefundAmount is an
            // int, like the amounts in the split records.
            RefundAmount = refundAmount;
            RefundReason = refundReason;
            // Status and ErrorMsg take the caller's values as given; this class has no method that
            // moves Status from one state to another.
            Status = status;
            ErrorMsg = errorMsg;
        }
    }
}
