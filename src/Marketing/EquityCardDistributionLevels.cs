/*
 * Defines a distribution level for a site. It carries display data (icon, card colour, card
 * background image), a string Config, a sort value and an IsDefault flag. IsDefault is a plain
 * flag, and this class does not coordinate it across the levels of a site. ABP supplies soft
 * deletion and tenant filtering through ISoftDelete and IMultiTenant. Business fields are written
 * only by the internal constructor or by other code in the same assembly.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Properties.Marketings;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 分销等级表
    /// </summary>
    public class EquityCardDistributionLevels:Entity<Guid> , IMultiTenant, ISoftDelete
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
        /// 分销等级名称
        /// </summary>
        [MaxLength(CommonConsts.TWO_HUNDRED)]
        public string Name { get; internal set; }

        /// <summary>
        /// 简介
        /// </summary>
        [MaxLength(CommonConsts.FIVE_HUNDRED)]
        public string Synopsis { get; internal set; }

        /// <summary>
        /// 是否为默认等级
        /// </summary>
        public bool IsDefault { get; internal set; }
 
        /// <summary>
        /// 图标
        /// </summary>
        [MaxLength(CommonConsts.FIVE_HUNDRED)]
        public string ICO { get; internal set; }

        /// <summary>
        /// 卡面颜色
        /// </summary>
        public string CardBackGroundColor { get; internal set; }

        /// <summary>
        /// 卡面背景图
        /// </summary>
        [MaxLength(CommonConsts.FIVE_HUNDRED)]
        public string CardBackGroundImage { get; internal set; }

        /// <summary>
        /// 配置
        /// </summary>
        public string Config { get; internal set; }

        /// <summary>
        /// 排序值
        /// </summary>
        public int Sort { get; internal set; }

        /// <summary>
        /// 是否已删除
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Parameterless constructor for EF Core materialization. It sets no fields.
        /// </summary>
        protected EquityCardDistributionLevels()
        {
        }
        /// <summary>
        /// Assigns each argument directly with no checks. Unlike the other strings,
        /// CardBackGroundColor and Config have no MaxLength. TenantId and IsDeleted stay at null
        /// and false.
        /// </summary>
        internal EquityCardDistributionLevels(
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
           int sort) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            Name = name;
            Synopsis = synopsis;
            // The flag is stored exactly as given. Other level rows are not read or changed here.
            IsDefault = isDefault;
            ICO = iCO;
            CardBackGroundColor = cardBackGroundColor;
            CardBackGroundImage = cardBackGroundImage;
            Config = config;
            Sort = sort;

        }
    }
}
