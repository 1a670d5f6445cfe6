/*
 * Persisted, soft-deletable record of a user collecting a specific SKU of a goods row, keyed by
 * its own Guid. Besides the ids, it stores goods and SKU codes, names, price, thumbnail and
 * specification text as passed in at creation. These are separate columns, so later edits to the
 * goods or SKU do not show up here unless this row is rewritten.
 */
using System;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace QuaviNia.XTime.Shop.Goods;

/// <summary>
/// Six indexes cover tenant, site code, channel code, user, goods and SKU, so lookups by user or by
/// product are indexed. None is unique, so these indexes do not stop a user from collecting the
/// same SKU more than once.
/// </summary>
[Index(nameof(TenantId), IsUnique = false)]
[Index(nameof(SiteCode), IsUnique = false)]
[Index(nameof(ChannelCode), IsUnique = false)]
[Index(nameof(UserId), IsUnique = false)]
[Index(nameof(GoodsId), IsUnique = false)]
[Index(nameof(SkuId), IsUnique = false)]

public class GoodsCollect : Entity<Guid>, IMultiTenant, ISoftDelete
{
    public Guid? TenantId { get; set; }
    public bool IsDeleted { get; set; }
    public Guid SiteId { get; internal set; }
    [MaxLength(50)]
    public string SiteCode { get; internal set; }
    public Guid ChannelId { get; internal set; }
    [MaxLength(50)]
    public string ChannelCode { get; internal set; }
    public Guid UserId { get; internal set; }
    public Guid GoodsId { get; internal set; }
    [MaxLength(50)]
    public string GoodsCode { get; internal set; }
    [MaxLength(200)]
    public string GoodsName { get; internal set; }
    public Guid SkuId { get; internal set; }
    [MaxLength(50)]
    public string SkuCode { get; internal set; }
    [MaxLength(200)]
    public string SkuName { get; internal set; }
    [Column(TypeName = "decimal(18,2)")]
    public decimal SkuPrice { get; internal set; }
    [MaxLength(1000)]
    public string SkuThumb { get; internal set; }
    [MaxLength(200)]
    public string Title { get; internal set; }
    [MaxLength(200)]
    public string Specifications { get; internal set; }
    /// <summary>
    /// CreateTime comes from the caller; nothing here sets it to the current time.
    /// </summary>
    public DateTime CreateTime { get; internal set; }

    protected GoodsCollect() { }

    /// <summary>
    /// Unlike most entities in this namespace, the constructor is public, so any assembly can
    /// create a collect record; it copies each argument without checks.
    /// </summary>
    public GoodsCollect(Guid id,
        Guid siteId, string siteCode, Guid channelId, string channelCode, Guid userId, Guid goodsId, string goodsCode, string goodsName, Guid skuId, 
        string skuCode, string skuName,decimal skuPrice, string skuThumb, string title, string specifications, DateTime createTime) : base(id)
    {
        SiteId = siteId;
        SiteCode = siteCode;
        ChannelId = channelId;
        ChannelCode = channelCode;
        UserId = userId;
        GoodsId = goodsId;
        GoodsCode = goodsCode;
        GoodsName = goodsName;
        SkuId = skuId;
        SkuCode = skuCode;
        SkuName = skuName;
        SkuPrice = skuPrice;
        SkuThumb = skuThumb;
        Title = title;
        Specifications = specifications;
        CreateTime = createTime;
    }
}
