/*
 * Persisted record of a user viewing a SKU of a goods row within a tenant and site, with public
 * setters.
 */
using System;
using QuaviNia.XTime.Shop.Enum;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.Goods;
public class GoodsViewHistory : Entity<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }
    public Guid SiteId { get; set; }
    [MaxLength(50)]
    public string SiteCode { get; set; }
    public Guid GoodsId { get; set; }
    public Guid SKUId { get; set; }
    public Guid UserId { get; set; }
    /// <summary>
    /// ViewTime is a long rather than a DateTime; its unit is not defined here.
    /// </summary>
    public long ViewTime { get; set; }
}
