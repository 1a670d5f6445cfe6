/*
 * Records which distribution level a user holds within a site. The GetKeys override identifies
 * each row by UserId alone. It is tenant-filtered but not soft-deleted. Unlike most of the
 * marketing entities, its two constructors are public, and one of them also sets TenantId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Properties.Marketings;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 分销等级表
    /// </summary>
    public class EquityCardDistributionUserLevels:Entity , IMultiTenant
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
        /// 用户Id
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// 分销等级Id
        /// </summary>
        public Guid DistributionLevelId { get; set;}

        /// <summary>
        /// Both constructors overwrite this local-time default with their createDate argument.
        /// </summary>
        public DateTime CreateDate { get; set; } = DateTime.Now;

        /// <summary>
        /// Reports UserId as the only key value, so rows are identified per user rather than per
        /// level.
        /// </summary>
        public override object[] GetKeys()
        {
            return new object[] { UserId };
        }

        protected EquityCardDistributionUserLevels()
        {

        }

        public EquityCardDistributionUserLevels(
            Guid siteId,
            string siteCode,
           Guid userId,
           Guid distributionLevelId,
           DateTime createDate)
        {

            SiteId = siteId;
            SiteCode = siteCode;
            UserId = userId;
            DistributionLevelId = distributionLevelId;
            CreateDate = createDate;
        }

        /// <summary>
        /// Matches the other constructor but also assigns tenantId. It suits callers that need to
        /// set the tenant explicitly.
        /// </summary>
        public EquityCardDistributionUserLevels(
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
