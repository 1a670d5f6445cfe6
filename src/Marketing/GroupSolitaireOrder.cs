/*
 * Ties an order, and the goods SKU it covers, to the group-buy chain that produced it, with a flag
 * saying whether the row has been synchronized; lookups by chain, order, goods and SKU are
 * indexed.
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
/// 拼团接龙产生的订单
/// </summary>
[Index(nameof(TenantId))]
[Index(nameof(SiteCode))]
[Index(nameof(GroupSolitaireId))]
[Index(nameof(OrderId))]
[Index(nameof(GoodsId))]
[Index(nameof(SkuId))]
public class GroupSolitaireOrder : Entity<Guid>, ISoftDelete, IMultiTenant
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
    /// 订单Id
    /// </summary>
    public Guid OrderId { get; internal set; }
    
    /// <summary>
    /// 商品Id
    /// </summary>
    public Guid GoodsId { get; internal set; }
    
    /// <summary>
    /// 规格Id
    /// </summary>
    public Guid SkuId { get; internal set; }
    
    /// <summary>
    /// 是否已同步
    /// </summary>
    public bool IsSynchronous { get; internal set; }
    
    /// <summary>
    /// Lets the ORM rebuild stored rows.
    /// </summary>
    protected GroupSolitaireOrder()
    {
        
    }

    internal GroupSolitaireOrder(Guid id,
        Guid siteId,
        string siteCode, 
        Guid groupSolitaireId, 
        Guid orderId, 
        Guid goodsId, 
        Guid skuId, 
        bool isSynchronous) : base(id)
    {
        // Fields are taken straight from the arguments; no id is checked for being empty.
        SiteId = siteId;
        SiteCode = siteCode;
        // GroupSolitaireId links to the chain by value only; no navigation property is declared in
        // this class.
        GroupSolitaireId = groupSolitaireId;
        OrderId = orderId;
        GoodsId = goodsId;
        SkuId = skuId;
        // IsSynchronous has an internal setter and no method here flips it, so after construction
        // it changes only through same-assembly code.
        IsSynchronous = isSynchronous;
    }
}
