/*
 * Defines a distribution group within a site, with a name, synopsis, code, status and sort value.
 * ABP adds soft deletion and tenant filtering through ISoftDelete and IMultiTenant. Synopsis and
 * Code default to empty strings and Status defaults to Status.Enable. The internal constructor
 * overwrites all three with its arguments.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Properties.Marketings;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 分销分组
    /// </summary>
    public class EquityCardDistributionGroups : Entity<Guid>, IMultiTenant, ISoftDelete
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
        /// 分销分组名称
        /// </summary>
        [MaxLength(CommonConsts.TWO_HUNDRED)]
        public string Name { get; internal set; }

        /// <summary>
        /// 简介
        /// </summary>
        [MaxLength(CommonConsts.FIVE_HUNDRED)]
        public string Synopsis { get; internal set; } = string.Empty;
        /// <summary>
        /// 编码 ，申请分销时由客户端传参数通过此属性查询匹配分销分组
        /// </summary>
        [MaxLength(CommonConsts.ZERO_FIFTY)]
        public string Code { get; internal set; } = string.Empty;
        /// <summary>
        /// <see cref="Status"/>
        /// </summary>
        public Status Status { get; internal set; } = Status.Enable;

        /// <summary>
        /// 排序值
        /// </summary>
        public int Sort { get; internal set; }

        /// <summary>
        /// 是否已删除
        /// </summary>
        public bool IsDeleted { get; set; }
        /// <summary>
        /// This parameterless constructor is internal rather than protected, unlike most of the
        /// marketing entities. Code in the same assembly can call it directly, and the resulting
        /// group keeps the empty-string and Status.Enable defaults.
        /// </summary>
        internal EquityCardDistributionGroups() { }
        /// <summary>
        /// The arguments are assigned without checks. Passing null for synopsis or code replaces
        /// the empty-string default with null, and status replaces the Enable default.
        /// </summary>
        internal EquityCardDistributionGroups(
           Guid id,

           Guid siteId,
           string siteCode,
           string name,
           string synopsis,
           string code,
           int sort,
           Status status) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            Name = name;
            Synopsis = synopsis;
            Code = code;
            Sort = sort;
            Status = status;

        }
    }
}
