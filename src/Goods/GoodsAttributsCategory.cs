/*
 * Persisted, soft-deletable category record per tenant and site, ordered by Sort. All properties
 * are public and set directly by callers.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.Goods;

public class GoodsAttributsCategory : Entity<Guid>, ISoftDelete, IMultiTenant
{
    public Guid? TenantId { get; set; }
    [MaxLength(200)]
    public string Name { get; set; }
    public Guid SiteId { get; set; }
    [MaxLength(50)]
    public string SiteCode { get; set; }
    public int Sort { get; set; }
    public bool IsDeleted { get; set; }
}
