/*
 * Links a user to a distribution group within a site and records when the link was made. ABP adds
 * tenant filtering and soft deletion. UserId, GroupId and CreateDate have public setters, so any
 * code can change them after creation. SiteId and SiteCode keep internal setters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Properties.Marketings;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 用户分销分组
    /// </summary>
    public class EquityCardDistributionUserGroups : Entity<Guid>, IMultiTenant, ISoftDelete
    {
        /// <summary>
        /// 租户
        /// </summary>
        public Guid? TenantId { get; set; }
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
        /// 用户id
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// 分组id
        /// </summary>
        public Guid GroupId { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// 是否已删除
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Parameterless constructor for EF Core materialization.
        /// </summary>
        protected EquityCardDistributionUserGroups()
        {
        }
        /// <summary>
        /// Takes CreateDate from the caller rather than the clock. Nothing here checks that GroupId
        /// or UserId refers to an existing row.
        /// </summary>
        internal EquityCardDistributionUserGroups(
           Guid id,
           Guid siteId,
           string siteCode,
           Guid userId,
           Guid groupId,
           DateTime createDate) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            UserId = userId;
            GroupId = groupId;
            CreateDate = createDate;

        }
    }
}
