/*
 * Records one goods SKU taking part in a group-buy chain, with its names and purchase quantity. It
 * links to the chain only through GroupSolitaireId, with no navigation property, and declares
 * indexes for looking rows up by chain, goods or SKU. The internal constructor sets every field
 * from its arguments, and the protected one serves the ORM.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 参与拼团的商品
/// </summary>
[Index(nameof(TenantId))]
[Index(nameof(SiteCode))]
[Index(nameof(GroupSolitaireId))]
[Index(nameof(GoodsId))]
[Index(nameof(SkuId))]
public class GroupSolitaireGoods : Entity<Guid>, ISoftDelete, IMultiTenant
{
    /// <summary>
    /// 支持多租户
    /// </summary>
    public Guid? TenantId { get; set; }

    /// <summary>
    /// 是否删除
    /// </summary>
    public bool IsDeleted { get; set; }

    /// <summary>
    /// 站点Id
    /// </summary>
    public Guid SiteId { get; internal set; }

    /// <summary>
    /// 站点Code
    /// </summary>
    [MaxLength(50)]
    public string SiteCode { get; internal set; }
    
    /// <summary>
    /// 拼团接龙Id
    /// </summary>
    public Guid GroupSolitaireId { get; internal set; }  
    
    /// <summary>
    /// 商品Id
    /// </summary>
    public Guid GoodsId { get; internal set; }

    /// <summary>
    /// 商品名称
    /// </summary>
    [MaxLength(200)]
    public string GoodsName { get; internal set; }

    /// <summary>
    /// 规格Id
    /// </summary>
    public Guid SkuId { get; internal set; }
    
    /// <summary>
    /// 规格名称
    /// </summary>
    [MaxLength(200)]
    public string SkuName { get; internal set; }
    
    /// <summary>
    /// 购买数量
    /// </summary>
    [Range(0, Int32.MaxValue)]
    public int PurchaseCount { get; internal set; }

    /// <summary>
    /// For the ORM only; leaves all fields at default values.
    /// </summary>
    protected GroupSolitaireGoods()
    {
        
    }

    internal GroupSolitaireGoods(Guid id, 
        Guid siteId,
        string siteCode, 
        Guid groupSolitaireId, 
        Guid goodsId,
        string goodsName, 
        Guid skuId,
        string skuName, 
        int purchaseCount) : base(id)
    {
        SiteId = siteId;
        SiteCode = siteCode;
        GroupSolitaireId = groupSolitaireId;
        GoodsId = goodsId;
        // Names are stored as passed next to the ids; nothing in this class keeps them in step
        // with the goods or SKU records.
        GoodsName = goodsName;
        SkuId = skuId;
        SkuName = skuName;
        // PurchaseCount is not range-checked on assignment; the Range attribute applies only where
        // data-annotation validation runs.
        PurchaseCount = purchaseCount;
    }
}
