/*
 * Persisted delivery settings for a goods row: delivery and postage type, a fixed postage amount
 * and an optional template id, scoped by tenant and site.
 */
using System;
using System.ComponentModel.Design;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Goods;

public class GoodsDelivery : Entity, IMultiTenant
{
    public Guid? TenantId { get; set; }
    public Guid SiteId { get; set; }
    [MaxLength(50)]
    public string SiteCode { get; set; }
    public Guid GoodsId { get; set; }
    public DeliveryType DeliveryType { get; set; }
    public PostageType PostageType { get; set; }
    [Column(TypeName = "decimal(18,2)")]
    public decimal FixedPostage { get; set; }
    private Guid? deliveryTemplateId;
    public Guid? DeliveryTemplateId { get => deliveryTemplateId; set => deliveryTemplateId = value; }

    /// <summary>
    /// The key is GoodsId alone, so each goods has at most one delivery row, and a second row for
    /// the same goods conflicts with the first.
    /// </summary>
    public override object[] GetKeys()
    {
        return new object[]
        {
            GoodsId
        };
    }
}
