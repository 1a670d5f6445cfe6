/*
 * Defines a named time slot of a time-limited promotion, with start and end times and a status.
 * The constructor sets only the name, times, status and creation time. The site and channel fields
 * have internal setters and keep their defaults until code in the same assembly assigns them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 限时活动时间场次
    /// </summary>
    public class TimeLimitPromotionSession : Entity<Guid>, ISoftDelete, IMultiTenant
    {
        public Guid? TenantId { get; set; }
        /// <summary>
        /// 站点Id
        /// </summary>
        public Guid SiteId { get; internal set; }
        /// <summary>
        ///站点code
        /// </summary>
        [MaxLength(50)]
        public String SiteCode { get; internal set; }
        /// <summary>
        /// 模块Id
        /// </summary>
        public Guid ChannelId { get; internal set; }
        /// <summary>
        /// 模块Code
        /// </summary>
        [MaxLength(50)]
        public String ChannelCode { get; internal set; }
        /// <summary>
        /// 场次名称
        /// </summary>
        [MaxLength(50)]
        public string Name { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }
        /// <summary>
        /// 状态 
        /// </summary>
        public Status Status { get; set; } = Status.Enabled; 
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 是否删除
        /// </summary>
        public bool IsDeleted { get; set; }

        protected TimeLimitPromotionSession()
        {

        }
        /// <summary>
        /// StartTime and EndTime are stored without checking that the start comes before the end.
        /// The status argument replaces the Enabled default.
        /// </summary>
        public TimeLimitPromotionSession(
             Guid id,
             string name,
             DateTime startTime,
             DateTime endTime,
             Status status,
            DateTime createTime) : base(id)
        {
            Name = name;
            StartTime = startTime;
            EndTime = endTime;
            Status = status;
            CreateTime = createTime;
        }
    }
}
