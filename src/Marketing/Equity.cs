/*
 * Defines a rights item that belongs to a site and keeps its settings in a string Config. ABP
 * supplies soft deletion and tenant filtering through ISoftDelete and IMultiTenant. None of its
 * strings carry MaxLength attributes. Fields are set once through the internal constructor and can
 * change only from code in the same assembly.
 */
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Properties.Marketings;
using QuaviNia.XTime.Shop.Enum;
using System;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 卡权益-权益类
    /// </summary>
    public class Equity : Entity<Guid>, ISoftDelete, IMultiTenant
    {
        /// <summary>
        /// Tenant owner read by ABP's multi-tenant filter. The constructor does not set it.
        /// </summary>
        public Guid? TenantId { get; set; }
        /// <summary>
        /// 站点ID
        /// </summary>
        public Guid SiteId { get; internal set; }
        /// <summary>
        /// 站点编码
        /// </summary>
        public string SiteCode { get; internal set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; internal set; }
        /// <summary>
        /// 编号
        /// </summary>
        public string Code { get; internal set; }
        /// <summary>
        /// 简介
        /// </summary>
        public string Synopsis { get; internal set; }
        /// <summary>
        /// 权益图标
        /// </summary>
        public string ICO { get; internal set; }
        /// <summary>
        /// 权益缩略图
        /// </summary>
        public string Thumb { get; internal set; }
        /// <summary>
        /// 权益
        /// <see cref="ExchangeType"/>
        /// </summary>
        public string Config { get; internal set; }

        /// <summary>
        /// 是否删除
        /// </summary>
        public bool IsDeleted { get; set; }

        protected Equity()
        {
        }

        /// <summary>
        /// Copies each argument straight to its field with no validation. TenantId and IsDeleted
        /// keep their defaults, null and false.
        /// </summary>
        internal Equity(Guid id, Guid siteId, string siteCode, string name, string code, string synopsis,
            string ico, string thumb,
            string config) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            Name = name;
            Code = code;
            Synopsis = synopsis;
            ICO = ico;
            Thumb = thumb;
            Config = config;
        }
    }
}
