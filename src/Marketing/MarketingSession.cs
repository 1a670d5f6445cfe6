/*
 * Persists a named marketing session for a site and channel, with a start time, an end time and a
 * status. Because it is an audited aggregate root that implements ISoftDelete, ABP fills its
 * creation and modification fields and turns deletes into IsDeleted = true. Rows deleted this way
 * are hidden from normal queries, and indexes cover tenant, site code and channel code.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;
using Status = QuaviNia.XTime.Enum.Status;
using Microsoft.EntityFrameworkCore;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 营销场次
    /// </summary>
    [Index(nameof(TenantId))]
    [Index(nameof(SiteCode))]
    [Index(nameof(ChannelCode))]
    public class MarketingSession : AuditedAggregateRoot<Guid>, ISoftDelete, IMultiTenant
    {
        public Guid? TenantId { get; set; }

        public Guid SiteId { get; internal set; }
        /// <summary>
        /// 站点code(funnel微站：系统id)
        /// </summary>
        [MaxLength(50)]
        public string SiteCode { get; internal set; }

        public Guid ChannelId { get; internal set; }
        /// <summary>
        /// 渠道code(funnel渠道：系统id)
        /// </summary>
        [MaxLength(50)]
        public string ChannelCode { get; internal set; }

        /// <summary>
        /// 场次名称
        /// </summary>
        [MaxLength(200)]
        public string Name { get; set; }
        /// <summary>
        /// StartTime and EndTime are stored without any ordering check, so the constructor accepts
        /// an end time before the start time.
        /// </summary>
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        /// <summary>
        /// Through the using alias, Status here is QuaviNia.XTime.Enum.Status, not a type from
        /// Shop.Enum. The initializer value holds only until the constructor or EF Core assigns the
        /// property.
        /// </summary>
        public Status Status { get; set; } = Status.Horizontal;
        /// <summary>
        /// CreateTime is a value supplied by the caller. It is separate from the CreationTime that
        /// the audited base class fills in, so the two can differ.
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 逻辑删除标记
        /// </summary>
        public bool IsDeleted { get; set; }
        
        /// <summary>
        /// 由Selsect方法直接加载的DTO请使用该构造器
        /// </summary>
        protected MarketingSession()
        {
        }

        public MarketingSession(Guid id, Guid siteId, string siteCode, Guid channelId, string channelCode, 
            string name, DateTime startTime, DateTime endTime, Status status, DateTime createTime) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            ChannelId = channelId;
            ChannelCode = channelCode;
            Name = name;
            StartTime = startTime;
            EndTime = endTime;
            Status = status;
            CreateTime = createTime;
        }
    }
}
