/*
 * Records one refund made against an after-sales order as an EF Core entity with a Guid key. The
 * row is indexed by the owning after-sales order's id, so refunds can be looked up per order. All
 * values come in through the public constructor, and afterwards only code in the same assembly can
 * change them, because every setter is internal. The type implements neither ISoftDelete nor
 * IMultiTenant, so ABP's automatic tenant and deletion filters do not apply to queries on it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Order
{
    /// <summary>
    /// 售后单上的退款信息
    /// </summary>

    [Index(nameof(AfterSalesOrderId))]
    public class AfterSalesOrderRefund : Entity<Guid>
    {
        /// <summary>
        /// Links to the AfterSalesOrders row by id. AfterSalesOrderNo below is a separate copy of
        /// the number, not something read through this id.
        /// </summary>
        public Guid AfterSalesOrderId { get; internal set; }

        /// <summary>
        /// 售后单号
        /// </summary>
        [MaxLength(32)]
        public string AfterSalesOrderNo { get; internal set; }

        [MaxLength(32)]
        public string RefundId { get; internal set; }

        /// <summary>
        /// 退款单号
        /// </summary>
        [MaxLength(32)]
        public string RefundNo { get; internal set; }

        /// <summary>
        /// 退款原因
        /// </summary>
        [MaxLength(80)]
        public string Reason { get; internal set; }

        /// <summary>
        /// 订单号
        /// </summary>
        [MaxLength(32)]
        public string TransactionId { get; internal set; }

        /// <summary>
        /// 总订单号
        /// </summary>
        [MaxLength(32)]
        public string TotalNo { get; internal set; }

        /// <summary>
        /// 退款金额，以分为单位
        /// </summary>
        [Range(0d, 7.922816251426434e+28)]
        [Column(TypeName = "decimal(18,2)")]
        public decimal RefundMoney { get; internal set; }

        /// <summary>
        /// This is a separate column from the RefundStatus on AfterSalesOrders, and nothing in this
        /// class changes the parent's value.
        /// </summary>
        public RefundStatus RefundStatus { get; internal set; }

        /// <summary>
        /// 退款入账账户
        /// </summary>
        [MaxLength(200)]
        public string User_Received_Account { get; internal set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; internal set; }

        /// <summary>
        /// EF Core uses this constructor to build instances from rows; application code uses the
        /// public one.
        /// </summary>
        protected AfterSalesOrderRefund() { }

        public AfterSalesOrderRefund(Guid id
            , Guid afterSalesOrderId
            , string afterSalesOrderNo
            , string refundId
            , string refundNo
            , string reason
            , string transactionId
            , string totalNo
            , decimal refundMoney
            , RefundStatus refundStatus
            , string user_Received_Account
            , DateTime createTime
        ) : base(id)
        {
            AfterSalesOrderId = afterSalesOrderId;
            AfterSalesOrderNo = afterSalesOrderNo;
            RefundId = refundId;
            RefundNo = refundNo;
            Reason = reason;
            TransactionId = transactionId;
            TotalNo = totalNo;
            RefundMoney = refundMoney;
            RefundStatus = refundStatus;
            User_Received_Account = user_Received_Account;
            CreateTime = createTime;
        }
    }
}
