/*
 * Logs one split operation on a paid total order: the merchant, the receiving merchant and the
 * amount split to it, the numbers exchanged with the payment platform, the outcome status and any
 * error text. The amounts are int, unlike the decimal(18,2) money in Orders, so they hold only
 * whole numbers of whatever unit the caller uses. Records have no soft-delete flag and can be
 * created only through the internal constructor, so new rows come from code in this assembly.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Order
{
    /// <summary>
    /// 支付宝分账操作记录（每次操作）支持多次操作
    /// </summary>
    public class OrderPaySplitRecords : Entity<Guid>, IMultiTenant
    {
        /// <summary>
        /// 租户Id
        /// </summary>
        public Guid? TenantId { get; set; }
        /// <summary>
        /// 商户Id
        /// </summary>
        [MaxLength(32)]
        public string MerId { get; set; }

        /// <summary>
        /// 总订单Id
        /// </summary>
        public Guid TotalOrderId { get; internal set; }
        /// <summary>
        /// 总订单金额
        /// </summary>
        public int TotalOrderAmount { get; internal set; }

        /// <summary>
        /// 业务ID分账请求单号
        /// </summary>
        [MaxLength(32)]
        public string BusinessNo { get; internal set; }

        /// <summary>
        /// 交易单号
        /// </summary>
        [MaxLength(32)]
        public string TradeNo { get; internal set; }

        /// <summary>
        /// 分账请求单号
        /// </summary>
        [MaxLength(32)]
        public string OrgTradeId { get; internal set; }

        /// <summary>
        /// 分账商户Id
        /// </summary>
        [MaxLength(32)]
        public string SplitMerId { get; internal set; }

        /// <summary>
        /// 分账金额
        /// </summary>
        public int SplitAmount { get; internal set; }

        /// <summary>
        /// 分账平台订单号
        /// </summary>
        [MaxLength(32)]
        public string SplitOutTradeNo { get; internal set; }

        /// <summary>
        /// 分账商户平台订单号
        /// </summary>
        [MaxLength(32)]
        public string SplitTradeNo { get; internal set; }

        /// <summary>
        /// 分账状态
        /// </summary>
        public ShareAfterPayStatus Status { get; internal set; }

        /// <summary>
        /// 分账操作异常原因
        /// </summary>
        [MaxLength(500)]
        public string ErrMsg { get; internal set; }

        /// <summary>
        /// 分账操作时间
        /// </summary>
        public DateTime? LastModificationTime { get; internal set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreationTime { get; internal set; } = DateTime.Now;

        /// <summary>
        /// EF Core uses this protected constructor when reading stored records.
        /// </summary>
        protected OrderPaySplitRecords() { }
        /// <summary>
        /// CreationTime is not a parameter: its initializer stamps DateTime.Now when the object is
        /// built, so it records construction time. TenantId is also left for separate assignment.
        /// </summary>
        internal OrderPaySplitRecords(
            Guid id,
            string merId,
            Guid totalOrderId,
            int totalOrderAmount,
            string businessNo,
            string orgTradeId,
            string splitMerId,
            int splitAmount,
            ShareAfterPayStatus status,
            string splitOutTradeNo,
            string errMsg,
            DateTime? lastModificationTime,
            string tradeNo,
            string splitTradeNo)
            : base(id)
        {
            MerId = merId;
            TotalOrderId = totalOrderId;
            // TotalOrderAmount and SplitAmount are stored exactly as passed; nothing here checks
            // that the split amount does not exceed the total.
            TotalOrderAmount = totalOrderAmount;
            BusinessNo = businessNo;
            OrgTradeId = orgTradeId;
            SplitMerId = splitMerId;
            SplitAmount = splitAmount;
            Status = status;
            SplitOutTradeNo = splitOutTradeNo;
            // ErrMsg is capped by MaxLength(500) in the schema; the constructor does not trim
            // longer text.
            ErrMsg = errMsg;
            // LastModificationTime is nullable and comes from the caller, so a record can be
            // created without an operation time.
            LastModificationTime = lastModificationTime;
            TradeNo = tradeNo;
            SplitTradeNo = splitTradeNo;
        }
    }
}
