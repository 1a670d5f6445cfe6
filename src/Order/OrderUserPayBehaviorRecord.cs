/*
 * Tracks a user's payment action: the business request number, the external trade number used with
 * the payment platform, the payment status and its timestamps. Indexes on TenantId, UserId and
 * OutTradeNumber let lookups start from the tenant, the user or the external number.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Order
{
    /// <summary>
    /// None of these indexes is unique, so the schema alone allows repeated OutTradeNumber values.
    /// </summary>
    [Index(nameof(TenantId))]
    [Index(nameof(UserId))]
    [Index(nameof(OutTradeNumber))]
    public class OrderUserPayBehaviorRecord : Entity<Guid>, IMultiTenant
    {
        /// <summary>
        /// 租户Id
        /// </summary>
        public Guid? TenantId { get; set; }


        /// <summary>
        /// 用户Id
        /// </summary>
        [Required]
        public Guid UserId { get; internal set; }
        /// <summary>
        /// 业务请求编码
        /// </summary>
        [Required]
        [MaxLength(32)]
        public string BusinessNo { get; internal set; }
        /// <summary>
        /// 支付宝交易支付平台外部交易号
        /// </summary>
        [Required]
        [MaxLength(32)]
        public string OutTradeNumber { get; internal set; }
        /// <summary>
        /// 状态
        /// </summary>
        [Required]
        public PaymentStatus Status { get; internal set; }
        /// <summary>
        /// 最后修改时间
        /// </summary>
        public DateTime? LastModifyTime { get; internal set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; internal set; } = DateTime.Now;

        protected OrderUserPayBehaviorRecord() { }
        /// <summary>
        /// The constructor is internal. The createTime argument overwrites CreateTime's
        /// DateTime.Now initializer, and LastModifyTime is not a parameter, so it starts null.
        /// </summary>
        internal OrderUserPayBehaviorRecord(
            Guid id,
            Guid userId,
            string businessNo,
            string outTradeNumber,
            PaymentStatus status,
            DateTime createTime)
            : base(id)
        {
            UserId = userId;
            BusinessNo = businessNo;
            OutTradeNumber = outTradeNumber;
            Status = status;
            CreateTime = createTime;
        }
    }
}
