/*
 * Records a payment for an order: the trade number, the amount, the payment status and the
 * creation date. It implements neither IMultiTenant nor ISoftDelete, so ABP's tenant and
 * soft-delete filters do not apply when it is queried. Rows are looked up through the index on
 * OrderId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Entities;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Order
{
    [Index(nameof(OrderId))]
    public class OrderPayments : Entity<Guid>
    {
        /// <summary>
        /// 订单Id
        /// </summary>
        public Guid OrderId { get; internal set; }
        /// <summary>
        /// 交易单号
        /// </summary>
        [MaxLength(32)]
        public string TradeNo { get; internal set; }
        /// <summary>
        /// 支付金额
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal Amount { get; internal set; }
        /// <summary>
        /// 支付状态
        /// </summary>
        public PaymentStatus Status { get; internal set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDate { get; internal set; }
        protected OrderPayments()
        {

        }
        /// <summary>
        /// createDate is supplied by the caller rather than stamped from the clock, and TradeNo is
        /// limited to 32 characters in the schema.
        /// </summary>
        public OrderPayments(
            Guid id,
            Guid orderId,
            string tradeNo,
            decimal amount,
            PaymentStatus status,
            DateTime createDate) : base(id)
        {
            OrderId = orderId;
            TradeNo = tradeNo;
            Amount = amount;
            Status = status;
            CreateDate = createDate;
        }
    }
}
