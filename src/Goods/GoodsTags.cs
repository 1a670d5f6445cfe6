/*
 * Link row attaching a tag to a goods row and keeping the tag name alongside its id. Setters are
 * internal, and the constructor fills all three fields except the tenant.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.Goods;
public class GoodsTags : Entity, IMultiTenant
{
    public Guid? TenantId { get; set; }
    public Guid GoodsId { get; internal set; }
    public Guid TagId { get; internal set; }
    [MaxLength(200)]
    public string TagName { get; internal set; }

    /// <summary>
    /// The composite key of GoodsId and TagId means a tag is attached to a goods only once.
    /// </summary>
    public override object[] GetKeys()
    {
        return new object[]
        {
            GoodsId,
            TagId,
        };
    }

    protected GoodsTags() { }

    internal GoodsTags(Guid goodsId, Guid tagId, string tagName)
    {
        GoodsId = goodsId;
        TagId = tagId;
        TagName = tagName;
    }
}
