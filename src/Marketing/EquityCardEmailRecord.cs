/*
 * Links an equity card record id to an email record id. ABP applies tenant filtering, and there is
 * no soft deletion.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 卡权益发送通知邮件记录
    /// </summary>
    public class EquityCardEmailRecord : Entity<Guid>, IMultiTenant
    {
        public Guid? TenantId { get; set; }
        /// <summary>
        /// 卡权益记录
        /// </summary>
        public Guid EqutyCardRecordId { get; set; }
        /// <summary>
        /// 邮件记录
        /// </summary>
        public Guid EmailRecordId { get; set; }

        protected EquityCardEmailRecord() { }

        /// <summary>
        /// Public constructor that sets TenantId directly, unlike most of the marketing entities.
        /// Both ids are stored without checking that they exist.
        /// </summary>
        public EquityCardEmailRecord(Guid id, Guid? tenantId, Guid equtyCardRecordId, Guid emailRecordId) : base(id)
        {
            TenantId = tenantId;
            EqutyCardRecordId = equtyCardRecordId;
            EmailRecordId = emailRecordId;
        }
    }
}
