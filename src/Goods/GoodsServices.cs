/*
 * Link row joining a goods row to a shop service, scoped by tenant, with public setters.
 */
using System;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QuaviNia.XTime.Shop.Goods;
public class GoodsServices : Entity, IMultiTenant
{
    public Guid? TenantId { get; set; }
    public Guid GoodsId { get; set; }
    public Guid ShopServiceId { get; set; }

    /// <summary>
    /// The key is the pair GoodsId and ShopServiceId, so the same service is attached to a goods at
    /// most once.
    /// </summary>
    public override object[] GetKeys()
    {
        return new object[]
        {
            GoodsId,
            ShopServiceId
        };
    }
}
