/*
 * Persisted attribute definition for goods, scoped to a tenant and site, grouped under a category
 * by CategoryId and soft-deletable. Every property is publicly settable and no constructor is
 * declared.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Goods;
public class GoodsAttributs : Entity<Guid>, ISoftDelete, IMultiTenant
{
    public Guid? TenantId { get; set; }
    public Guid SiteId { get; set; }
    [MaxLength(50)]
    public string SiteCode { get; set; }
    [MaxLength(200)]
    public string Name { get; set; }
    public Guid CategoryId { get; set; }
    public bool IsQuery { get; set; }
    public GoodsAttributsType Type { get; set; }
    public GoodsAttributsShowType ShowType { get; set; }
    /// <summary>
    /// ValueList is an unbounded string; its format is not defined here.
    /// </summary>
    public string ValueList { get; set; }
    public int Sort {  get; set; }
    public bool IsDeleted { get; set; }
}
