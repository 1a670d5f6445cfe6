/*
 * Holds one LinkedMall sub-order line as a tenant-scoped ABP aggregate root. It ties the
 * distribution-side identifiers (trade, main order, sub-order, item, SKU) to the shop's own total
 * order, order and order-goods records. Every business property has an internal setter, so only
 * code in the same assembly can assign it, such as the internal constructor. The protected
 * parameterless constructor lets EF Core materialize rows.
 */
using QuaviNia.XTime.Shop.Enum;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.LinkedMall;

public class LinkedMallSubOrder : AggregateRoot<Guid>, IMultiTenant
{
    /// <summary>
    /// The constructor does not assign this, and it is the only property with a public setter.
    /// </summary>
    public Guid? TenantId { get; set; }
    public Guid SiteId { get; internal set; } 
    [MaxLength(50)]
    public string SiteCode { get; internal set; } 
    public Guid ChannelId { get; internal set; }
    [MaxLength(50)]
    public string ChannelCode { get; internal set; }

    [MaxLength(200)] public string DistributionTradeId { get; internal set; }

    [MaxLength(200)] public string MainDistributionOrderId { get; internal set; }

    [MaxLength(200)] public string SubDistributionOrderId { get; internal set; }

    [MaxLength(200)] public string ItemId { get; internal set; }

    [MaxLength(500)] public string ItemPic { get; internal set; }

    /// <summary>
    /// The upper bound equals decimal.MaxValue, so the range check only rejects negative prices,
    /// and the column keeps two decimal places.
    /// </summary>
    [Range(0, 79228162514264337593543950335d)]
    [Column(TypeName = "decimal(18,2)")]
    public decimal ItemPrice { get; internal set; }

    [MaxLength(500)] public string ItemTitle { get; internal set; }

    public int Number { get; internal set; }

    [MaxLength(200)] public string SkuId { get; internal set; }

    [MaxLength(500)] public string SkuName { get; internal set; }

    public LinkedMallOrderStatus OrderStatus { get; internal set; }

    public LogisticsStatus LogisticsStatus { get; internal set; }
    /// <summary>
    /// TotalOrderId/TotalNo and OrderId/No each pair an id with its number, but they are set
    /// independently, so nothing checks that the two halves of a pair match.
    /// </summary>
    public Guid TotalOrderId { get; internal set; }
    [MaxLength(32)]
    public string TotalNo { get; internal set; }

    public Guid OrderId { get; internal set; }
    [MaxLength(32)]
    public string No { get; internal set; }

    public Guid ShopOrderGoodsId { get; internal set; }

    protected LinkedMallSubOrder()
    {

    }

    /// <summary>
    /// Copies every argument into its property with no validation or defaults, so null strings and
    /// a zero Number are stored as given; the id goes to the base entity.
    /// </summary>
    internal LinkedMallSubOrder(Guid id, Guid siteId, string siteCode, Guid channelId, string channelCode, string distributionTradeId, string mainDistributionOrderId, string subDistributionOrderId, string itemId, string itemPic, decimal itemPrice, string itemTitle, int number, string skuId, string skuName, LinkedMallOrderStatus orderStatus, LogisticsStatus logisticsStatus, Guid totalOrderId, string totalNo, Guid orderId, string no, Guid shopOrderGoodsId)
        : base(id)
    {
        SiteId = siteId;
        SiteCode = siteCode;
        ChannelId = channelId;  
        ChannelCode = channelCode;
        DistributionTradeId = distributionTradeId;
        MainDistributionOrderId = mainDistributionOrderId;
        SubDistributionOrderId = subDistributionOrderId;
        ItemId = itemId;
        ItemPic = itemPic;
        ItemPrice = itemPrice;
        ItemTitle = itemTitle;
        Number = number;    
        SkuId = skuId;
        SkuName = skuName;  
        OrderStatus = orderStatus;
        LogisticsStatus = logisticsStatus;
        TotalOrderId = totalOrderId;
        TotalNo = totalNo;
        OrderId = orderId;
        No = no;
        ShopOrderGoodsId = shopOrderGoodsId;
    }
}
