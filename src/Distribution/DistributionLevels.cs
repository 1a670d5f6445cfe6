/*
 * Describes a distributor level for a site: name, synopsis, whether it is the default level, icon,
 * card background color and image, a Config string holding the level's detailed settings as JSON,
 * sort number and status. The level is tenant-scoped and soft-deletable. Every setter except
 * TenantId and IsDeleted is internal, so code outside this assembly cannot change a level after
 * creation. DistributionUserLevels refers to a level through DistributionLevelId.
 */
using System;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Distribution
{
    /// <summary>
    /// 分销商等级
    /// </summary>
    public class DistributionLevels : Entity<Guid>, IMultiTenant, ISoftDelete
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
        public string Synopsis { get; internal set; }
       
        /// <summary>
        /// 是否为默认等级
        /// </summary>
        public bool IsDefault { get; internal set; }

        /// <summary>
        /// 等级图标
        /// </summary>
        public string ICO { get; internal set; }

        /// <summary>
        /// 等级卡片背景颜色
        /// </summary>
        public string CardBackGroundColor { get; internal set; }

        /// <summary>
        /// 等级卡片背景图片
        /// </summary>
        public string CardBackGroundImage { get; internal set; }

        /// <summary>
        /// 等级详细配置的Json
        /// </summary>
        public string Config { get; internal set; }

        /// <summary>
        /// 排序号
        /// </summary>
        public int Sort { get; internal set; }

        /// <summary>
        /// 状态
        /// </summary>
        public Status Status { get; internal set; }

        /// <summary>
        /// Soft-delete flag required by ISoftDelete; ABP's data filter hides rows where it is true
        /// from default queries.
        /// </summary>
        public bool IsDeleted { get ; set; }

        /// <summary>
        /// For the ORM only.
        /// </summary>
        protected DistributionLevels()
        { }

        /// <summary>
        /// Sets the descriptive fields from the arguments as given, and Config is stored as a raw
        /// string without being parsed; TenantId and IsDeleted keep their defaults, null and false,
        /// unless the caller assigns them.
        /// </summary>
        public DistributionLevels
        (
            Guid id,
            Guid siteId,
            string siteCode,
            string name,
            string synopsis,
            bool isDefault,
            string iCO,
            string cardBackGroundColor,
            string cardBackGroundImage,
            string config,
            int sort,
            Status status
        ) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            Name = name;
            Synopsis = synopsis;
            IsDefault = isDefault;
            ICO = iCO;
            CardBackGroundColor = cardBackGroundColor;
            CardBackGroundImage = cardBackGroundImage;
            Config = config;
            Sort = sort;
            Status = status;
        }
    }
}
