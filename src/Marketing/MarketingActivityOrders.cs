/*
 * Records one order line placed under a marketing activity: the parent order, activity, goods SKU
 * and quantity, amount paid, buyer, order and payment status, and placement time. It has no site
 * fields and no ISoftDelete, and indexes are declared on tenant, parent order, activity, goods and
 * SKU. Rows are set up entirely through the internal constructor.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 营销活动产生的订单
/// </summary>
[Index(nameof(TenantId))]
[Index(nameof(TotalOrderId))]
[Index(nameof(MarketingId))]
[Index(nameof(GoodsId))] 
[Index(nameof(SkuId))] 
public class MarketingActivityOrders : Entity<Guid>,  IMultiTenant
{
    /// <summary>
    /// 支持多租户
    /// </summary>
    public Guid? TenantId { get; set; }
    
    /// <summary>
    /// 主订单ID
    /// </summary>
    public Guid TotalOrderId { get; internal set; }

    /// <summary>
    /// 营销活动Id
    /// </summary>
    public Guid MarketingId { get; internal set; }
    
    /// <summary>
    /// 商品ID
    /// </summary>
    public Guid GoodsId { get; internal set; }
    
    /// <summary>
    /// 商品SkuID
    /// </summary>
    public Guid SkuId { get; internal set; }

    /// <summary>
    /// 商品规格数量
    /// </summary>
    [Range(0,Int32.MaxValue)]
    public int GoodSkuCount { get; internal set; }

    /// <summary>
    /// 订单支付金额
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal TotalPayMoney { get; internal set; }

    /// <summary>
    /// 用户ID
    /// </summary>
    public Guid UserId { get; internal set; }

    /// <summary>
    /// 订单状态
    /// </summary>
    public OrderStatus OrderStatus { get; internal set; }
    
    /// <summary>
    /// 支付状态
    /// </summary>
    public PaymentStatus PaymentStatus { get; internal set; }
    
    /// <summary>
    /// 下单时间
    /// </summary>
    public DateTime CreateTime { get; internal set; }
    
    
    /// <summary>
    /// For the ORM to rebuild stored rows.
    /// </summary>
    protected MarketingActivityOrders()
    {
        
    }

    internal MarketingActivityOrders(Guid id,
        Guid totalOrderId,
        Guid marketingId,
        Guid goodsId,
        Guid skuId,
        int goodSkuCount,
        decimal totalPayMoney,
        Guid userId,
        OrderStatus orderStatus,
        PaymentStatus paymentStatus,
        DateTime createTime) 
    : base(id)
    {
        TotalOrderId = totalOrderId;
        MarketingId = marketingId;
        GoodsId = goodsId;
        SkuId = skuId;
        // The Range attribute on GoodSkuCount is not enforced on assignment, so the quantity is
        // stored as passed.
        GoodSkuCount = goodSkuCount;
        TotalPayMoney = totalPayMoney;
        UserId = userId;
        // Order and payment status are stored as two separate enums; nothing here keeps them
        // consistent with each other.
        OrderStatus = orderStatus;
        PaymentStatus = paymentStatus;
        // CreateTime comes from the caller rather than the clock, so its time zone is whatever the
        // caller used.
        CreateTime = createTime;
    }
}
