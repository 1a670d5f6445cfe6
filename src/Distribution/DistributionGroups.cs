/*
 * Defines a distribution group that belongs to a site, with display name, synopsis, code, sort
 * number and enable status; it is tenant-scoped and soft-deletable. Most setters are internal, so
 * code outside this assembly changes a group through DistributionGroupsManager. That manager
 * resolves the site, checks that name and code are unique within the site and trims them. Synopsis
 * and Code start as empty strings and Status as Enable until something assigns them.
 */
using System;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Distribution
{
    /// <summary>
    /// 分销组
    /// </summary>
    public class DistributionGroups : Entity<Guid>, IMultiTenant, ISoftDelete
    {
        /// <summary>
        /// 租户Id
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// 站点Id
        /// </summary>
        public Guid SiteId { get; internal set; }

        /// <summary>
        /// 站点识别码
        /// </summary>
        public string SiteCode { get; internal set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// 简介
        /// </summary>
        public string Synopsis { get; internal set; } = string.Empty;

        /// <summary>
        /// 识别码
        /// </summary>
        public string Code { get; internal set; } = string.Empty;

        /// <summary>
        /// 排序号
        /// </summary>
        public int Sort { get; internal set; }

        /// <summary>
        /// 状态
        /// </summary>
        public Status Status { get; internal set; } = Status.Enable;

        /// <summary>
        /// 是否是删除
        /// </summary>
        public bool IsDeleted { get ; set; }

        /// <summary>
        /// Used by the ORM; the property initializers above still apply to instances created this
        /// way.
        /// </summary>
        protected DistributionGroups()
        { }

        /// <summary>
        /// Assigns each argument as given, with no validation; the manager passes Guid.Empty for
        /// siteId and fills SiteId and SiteCode afterwards from the site repository.
        /// </summary>
        public DistributionGroups
        (
            Guid id,
            Guid? tenantId,
            Guid siteId,
            string siteCode,
            string name,
            string synopsis,
            string code,
            int sort,
            Status status,
            bool isDeleted
        ) : base(id)
        {
            TenantId = tenantId;
            SiteId = siteId;
            SiteCode = siteCode;
            Name = name;
            Synopsis = synopsis;
            Code = code;
            Sort = sort;
            Status = status;
            IsDeleted = isDeleted;
        }
    }
}
