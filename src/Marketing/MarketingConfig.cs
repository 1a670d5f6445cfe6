/*
 * Defines the stored record for one marketing activity of a site and channel. It holds descriptive
 * text and an image, a marketing type, a Code value, and the activity's settings kept as a single
 * JSON string in Model. EF Core gives it non-unique indexes on tenant, site code and channel code.
 * Because it is an audited aggregate root that implements ISoftDelete, ABP fills its creation and
 * modification fields, turns deletes into IsDeleted = true and hides those rows from normal
 * queries. Site and channel values can be changed only inside this assembly, while the name,
 * texts, type and Model have public setters.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// These indexes speed up lookups by these columns but do not make them unique, so several
    /// configs may share the same site or channel code.
    /// </summary>
    [Index(nameof(TenantId))]
    [Index(nameof(SiteCode))]
    [Index(nameof(ChannelCode))]
    public class MarketingConfig : AuditedAggregateRoot<Guid>, ISoftDelete, IMultiTenant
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
        /// 营销名称
        /// </summary>
        [MaxLength(200)]
        public string Name { get; set; }

        /// <summary>
        /// 简介
        /// </summary>
        [MaxLength(500)]
        public string Synopsis { get; set; }

        /// <summary>
        /// 首图
        /// </summary>
        [MaxLength(500)]
        public string ThumbImg { get; set; }

        /// <summary>
        /// code 用于区分数据保存在哪个表
        /// </summary>
        [MaxLength(50)]
        public string Code { get; set; }

        /// <summary>
        /// 营销类型
        /// </summary>
        public ShopMarketingType Type { get; set; } = ShopMarketingType.GroupBuy;

        /// <summary>
        /// 营销配置 json保存
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// 逻辑删除标记
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// 由Selsect方法直接加载的DTO请使用该构造器
        /// </summary>
        protected MarketingConfig()
        {
        }

        /// <summary>
        /// The caller supplies the Guid, and nothing is generated here. TenantId and IsDeleted are
        /// not parameters, so this constructor leaves them untouched. Every other field is
        /// assigned, so the GroupBuy initializer on Type has no effect on objects built this way.
        /// </summary>
        public MarketingConfig(Guid id, Guid siteId, string siteCode, Guid channelId, string channelCode, string name, 
            string synopsis, string thumbImg, string code, ShopMarketingType type, string model) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            ChannelId = channelId;
            ChannelCode = channelCode;
            Name = name;
            Synopsis = synopsis;
            ThumbImg = thumbImg;
            Code = code;
            Type = type;
            Model = model;
        }
    }
}
