/*
 * Persisted, soft-deletable stock-keeping unit that belongs to a goods row through GoodsId. Each
 * unit has its own codes, specification text, several prices, stock and purchase limits, sales and
 * collect counters, weight, volume, images and status. Setters are internal, and Entity Framework
 * Core uses the protected constructor when reading rows. IsDefaults marks a SKU as default, while
 * the goods row separately stores DefaultSKUId; the two are stored independently and must be kept
 * consistent by the code that writes them.
 */
using System;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace QuaviNia.XTime.Shop.Goods;

/// <summary>
/// Indexes on tenant, site code, channel code and GoodsId make loading all SKUs of one goods an
/// indexed lookup.
/// </summary>
[Index(nameof(TenantId), IsUnique = false)]
[Index(nameof(SiteCode), IsUnique = false)]
[Index(nameof(ChannelCode), IsUnique = false)]
[Index(nameof(GoodsId), IsUnique = false)]
public class GoodsSKU : Entity<Guid>, ISoftDelete, IMultiTenant
{
    public Guid? TenantId { get; set; }
    public Guid SiteId { get; internal set; }
    [MaxLength(50)]
    public string SiteCode { get; internal set; }
    public Guid ChannelId { get; internal set; }
    [MaxLength(50)]
    public string ChannelCode { get; internal set; }
    [MaxLength(200)]
    public string Title { get; internal set; }
    public Guid GoodsId { get; internal set; }
    [MaxLength(200)]
    public string Name { get; internal set; }
    [MaxLength(50)]
    public string Code { get; internal set; }
    [MaxLength(100)]
    public string BarCode { get; internal set; }
    [MaxLength(200)]
    public string Specifications { get; internal set; }
    [Column(TypeName = "decimal(18,2)")]
    public decimal Price { get; internal set; }
    /// <summary>
    /// EquityCardPrice is a string here, as on the goods row, not a decimal column.
    /// </summary>
    public string EquityCardPrice { get; internal set; }
    [Column(TypeName = "decimal(18,2)")]
    public decimal MarketPrice { get; internal set; }
    [Column(TypeName = "decimal(18,2)")]
    public decimal CostPrice { get; internal set; }
    /// <summary>
    /// DiscountPrice and MemberPrice are stored values, not computed from Price; the constructor
    /// takes each as given.
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal DiscountPrice { get; internal set; }
    [Range(0, int.MaxValue)]
    public int Stock { get; internal set; }
    [Range(0, int.MaxValue)]
    public int MaxBuy { get; internal set; } = 0;
    /// <summary>
    /// MinBuy declares a minimum of 1, while MaxBuy declares 0. These attributes only describe
    /// validation, and the constructor assigns values without checking them.
    /// </summary>
    [Range(1, int.MaxValue)]
    public int MinBuy { get; internal set; } = 1;
    [Range(0, int.MaxValue)]
    public int Sort { get; internal set; } = 0;
    [Range(0, int.MaxValue)]
    public int StockAlarm { get; internal set; }
    [Range(0, int.MaxValue)]
    public int SalesVolume { get; internal set; }
    [Range(0, int.MaxValue)]
    public int VirtualSalesVolume { get; internal set; }
    /// <summary>
    /// Weight and Volume are whole numbers; their units are not defined here.
    /// </summary>
    public int Weight { get; internal set; }
    public int Volume { get; internal set; }
    public int CollectCount { get; internal set; }
    [MaxLength(500)]
    public string Thumb { get; internal set; }
    [MaxLength(1000)]
    public string Images { get; internal set; }
    public bool IsMemberDiscount { get; internal set; }
    [Column(TypeName = "decimal(18,2)")]
    public decimal MemberPrice { get; internal set; }
    public int ValidityDate { get; internal set; }
    public GoodsStatus Status { get; internal set; }
    public bool IsDefaults { get; internal set; }
    public bool IsDeleted { get; set; }
    public long LMSkuId { get; internal set; }

    protected GoodsSKU() { }

    /// <summary>
    /// Passes id to the base entity and copies every argument into its property one to one.
    /// TenantId and IsDeleted are not parameters and keep their defaults.
    /// </summary>
    internal GoodsSKU(Guid id, Guid goodsId, string title, string name, string code, string barCode, string specifications, decimal price,
        decimal marketPrice, decimal costPrice, decimal discountPrice, int stock, int stockAlarm, int salesVolume, int virtualSalesVolume, int maxBuy, int minBuy,
        int weight, int volume, int collectCount, string thumb, string images, bool isMemberDiscount, decimal memberPrice, int validityDate, Guid channelId, 
        string channelCode, Guid siteId, string siteCode, int sort, GoodsStatus status, bool isDefaults, string equityCardPrice, long lmSkuId) : base(id)
    {
        GoodsId = goodsId;
        Title = title;
        Name = name;
        Code = code;
        BarCode = barCode;
        Specifications = specifications;
        Price = price;
        MarketPrice = marketPrice;
        CostPrice = costPrice; 
        DiscountPrice = discountPrice;
        Stock = stock;
        StockAlarm = stockAlarm;
        SalesVolume = salesVolume;
        VirtualSalesVolume = virtualSalesVolume;
        MaxBuy = maxBuy;
        MinBuy = minBuy;
        Weight = weight;
        Volume = volume;
        CollectCount = collectCount;
        Thumb = thumb;
        Images = images;
        IsMemberDiscount = isMemberDiscount;
        MemberPrice = memberPrice;
        ValidityDate = validityDate;
        ChannelId = channelId;
        ChannelCode = channelCode;
        SiteId = siteId;
        SiteCode = siteCode;
        Sort = sort;
        Status = status;
        IsDefaults = isDefaults;
        EquityCardPrice = equityCardPrice;
        LMSkuId = lmSkuId;
    }
}
