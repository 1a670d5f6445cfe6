/*
 * Defines a marketing activity page that belongs to a tenant, a site and a channel. ABP adds soft
 * deletion through ISoftDelete and tenant filtering through IMultiTenant. The Index attributes
 * make EF Core build non-unique indexes on TenantId, SiteCode and ChannelCode, so lookups by those
 * columns are indexed. Every business field has an internal setter, so only code in the same
 * assembly can create or change a page. The internal constructor fills all of those fields in one
 * step.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Properties.Marketings;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 营销活动页面
    /// </summary>
    [Index(nameof(TenantId))]
    [Index(nameof(SiteCode))]
    [Index(nameof(ChannelCode))]
    public class ActivityPage : Entity<Guid>, ISoftDelete, IMultiTenant
    {
        /// <summary>
        /// 租户
        /// </summary>
        public Guid? TenantId { get; set; }
        /// <summary>
        /// 是否删除
        /// </summary>
        public bool IsDeleted { get; set; }
        /// <summary>
        /// 站点 ID
        /// </summary>
        public Guid SiteId { get; internal set; }
        /// <summary>
        /// 站点编码
        /// </summary>
        [MaxLength(CommonConsts.ZERO_FIFTY)]
        public string SiteCode { get; internal set; }
        /// <summary>
        /// 渠道 ID
        /// </summary>
        public Guid ChannelId { get; internal set; }
        /// <summary>
        /// 渠道编码
        /// </summary>
        [MaxLength(CommonConsts.ZERO_FIFTY)]
        public string ChannelCode { get; internal set; }

        /// <summary>
        /// 活动页面名称
        /// </summary>
        [MaxLength(CommonConsts.TWO_HUNDRED)]
        public string Name { get; internal set; }
        /// <summary>
        /// 缩略图
        /// </summary>
        [MaxLength(CommonConsts.ONE_THOUSAND)]
        public string Thumb { get; internal set; }
        /// <summary>
        /// 简介
        /// </summary>
        [MaxLength(CommonConsts.FIVE_HUNDRED)]
        public string Synopsis { get; internal set; }
        /// <summary>
        /// 编码
        /// </summary>
        [MaxLength(CommonConsts.ZERO_FIFTY)]
        public string Code { get; internal set; }
        /// <summary>
        /// 配置
        /// </summary>
        public string Config { get; internal set; }
        /// <summary>
        /// 状态
        /// <see cref="Status"/>
        /// </summary>
        public Status Status { get; internal set; }

        /// <summary>
        /// 活动页面类型
        /// </summary>
        public ActivityPageType Type { get; internal set; }
        /// <summary>
        /// 排序值
        /// </summary>
        [Range(0, 2147483647)]
        public int Sort { get; internal set; }

        /// <summary>
        /// Parameterless constructor that EF Core can use to materialize rows. It sets nothing, so
        /// every field comes from the stored data.
        /// </summary>
        protected ActivityPage()
        {
        }

        /// <summary>
        /// Assigns each argument directly and runs no checks. TenantId and IsDeleted stay at null
        /// and false, and the id goes to the ABP base entity. The Range annotation on Sort (0 to
        /// int.MaxValue) is not applied here. It takes effect only where DataAnnotations validation
        /// runs, so a negative sort passes this constructor unchanged.
        /// </summary>
        internal ActivityPage(
            Guid id, 
            Guid siteId, 
            string siteCode, 
            Guid channelId,
            string channelCode,
            string name,
            string thumb,
            string synopsis,
            string code,
            string config,
            Status status,
            ActivityPageType type,
            int sort)
            : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            ChannelId = channelId;
            ChannelCode = channelCode;
            Name = name;
            Thumb = thumb;
            Synopsis = synopsis;
            Code = code;
            Config = config;
            Status = status;
            Type = type;
            Sort = sort;
        }
    }
}
