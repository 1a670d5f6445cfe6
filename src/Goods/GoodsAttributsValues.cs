/*
 * Persisted, soft-deletable value entry that points to an attribute through AttributId and to a
 * category through CategoryId, ordered by Sort, with public setters and no constructor.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.Goods;
public class GoodsAttributsValues : Entity<Guid>, ISoftDelete, IMultiTenant
{
    public Guid? TenantId { get; set; }
    [MaxLength(200)]
    public string Name { get; set; }
    public Guid AttributId { get; set; }
    public Guid CategoryId { get; set; }
    public int Sort { get; set; }
    public bool IsDeleted { get; set; }
}
