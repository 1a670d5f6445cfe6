/*
 * Links a user to a distributor level on a site through DistributionLevelId, with a creation date.
 * The record is tenant-scoped, has no soft-delete flag, and is identified by UserId through
 * GetKeys rather than by a generated Id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.Distribution
{
    /// <summary>
    /// 分销商用户级别
    /// </summary>
    public class DistributionUserLevels : Entity, IMultiTenant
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
        [MaxLength(50)]
        public string SiteCode { get; internal set; }

        /// <summary>
        /// 用户Id
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// 分销商等级Id
        /// </summary>
        public Guid DistributionLevelId { get; set; }

        /// <summary>
        /// The key is the user Id only, not the level Id, so ABP treats the record as the user's
        /// level assignment as a whole.
        /// </summary>
        public override object?[] GetKeys()
        {
            return new object[] { UserId };
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDate { get; set; } = DateTime.Now;

        /// <summary>
        /// For the ORM only.
        /// </summary>
        protected DistributionUserLevels()
        {
        }

        /// <summary>
        /// Overwrites CreateDate with the argument, so the DateTime.Now initializer only matters
        /// for instances created through the protected constructor.
        /// </summary>
        public DistributionUserLevels(
            Guid? tenantId,
            Guid siteId,
            string siteCode,
            Guid userId,
            Guid distributionLevelId,
            DateTime createDate)
        {
            TenantId = tenantId;
            SiteId = siteId;
            SiteCode = siteCode;
            UserId = userId;
            DistributionLevelId = distributionLevelId;
            CreateDate = createDate;
        }
    }
}
