/*
 * Persisted link between a goods row and a category, which also carries site and channel
 * identifiers and a sort order. It has no Id of its own and is identified by the pair returned
 * from GetKeys.
 */
using System;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QuaviNia.XTime.Shop.Goods;

public class GoodsCategories : Entity, IMultiTenant, ISoftDelete
{
    public Guid? TenantId { get; set; }
    public Guid SiteId { get; internal set; }
    [MaxLength(50)]
    public string SiteCode { get; internal set; }
    public Guid ChannelId { get; internal set; }
    [MaxLength(50)]
    public string ChannelCode { get; internal set; } = string.Empty;
    public Guid GoodsId { get; internal set; }
    public Guid CategoryId { get; internal set; }
    [MaxLength(50)]
    public string CategoryCode { get; internal set; } = string.Empty;
    public int Sort { get; internal set; }
    public bool IsDeleted { get; set; }

    /// <summary>
    /// The composite key of GoodsId and CategoryId lets a goods appear in a given category only
    /// once while still belonging to many categories.
    /// </summary>
    public override object[] GetKeys()
    {
        return new object[]
        {
            GoodsId,
            CategoryId
        };
    }

    protected GoodsCategories() { }

    internal GoodsCategories(Guid goodsId, Guid channelId, string channelCode, Guid categoryId, string categoryCode, Guid siteId, string siteCode, int sort)
    {
        GoodsId = goodsId;
        ChannelId = channelId;
        ChannelCode = channelCode;
        CategoryId = categoryId;
        CategoryCode = categoryCode;
        SiteId = siteId;
        SiteCode = siteCode;
        Sort = sort;
    }
}
