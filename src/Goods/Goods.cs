/*
 * Defines the persisted product aggregate: a tenant-scoped, soft-deletable row keyed by a Guid. It
 * carries pricing, purchase limits, stock and sales counters, review tallies, shipping and
 * after-sale flags, publication state, and links to site, channel, supplier and a default SKU.
 * Nearly every property has an internal setter, so code outside this assembly can read them but
 * not change them, and the internal constructor is the path shown that fills them. Entity
 * Framework Core builds instances through the protected parameterless constructor and reads the
 * attributes for column sizes, decimal precision and indexes.
 */
using JetBrains.Annotations;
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
/// The four indexes speed filtering by tenant, site code, channel code and supplier. None is
/// unique, so many goods may share any of these values.
/// </summary>
[Index(nameof(TenantId), IsUnique = false)]
[Index(nameof(SiteCode), IsUnique = false)]
[Index(nameof(ChannelCode), IsUnique = false)]
[Index(nameof(SupplierId), IsUnique = false)]
public class Goods : AggregateRoot<Guid>, ISoftDelete, IMultiTenant
{
    /// <summary>
    /// TenantId and IsDeleted keep public setters, and the constructor assigns neither. A new
    /// instance therefore starts with a null tenant and not deleted until something else sets them.
    /// </summary>
    public Guid? TenantId { get; set; }
    public Guid SiteId { get; internal set; }
    [MaxLength(50)]
    public string SiteCode { get; internal set; }
    public Guid ChannelId { get; internal set; }
    [MaxLength(50)]
    public string ChannelCode { get; internal set; }
    [MaxLength(200)]
    public string Name { get; internal set; }
    [MaxLength(500)]
    public string Synopsis { get; internal set; }
    [MaxLength(500)]
    public string ShareSynopsis { get; internal set; }
    [MaxLength(50)]
    public string Code { get; internal set; }
    [MaxLength(100)]
    public string BarCode { get; internal set; }
    /// <summary>
    /// Each decimal(18,2) price column holds up to 18 digits with 2 after the point. A value such
    /// as 12.345 does not keep its third decimal place once stored.
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal Price { get; internal set; }
    /// <summary>
    /// EquityCardPrice is a free string with no length limit, unlike the decimal prices around it,
    /// so nothing here checks that it parses as a number.
    /// </summary>
    public string EquityCardPrice { get; internal set; }
    [Column(TypeName = "decimal(18,2)")]
    public decimal MarketPrice { get; internal set; }
    [Column(TypeName = "decimal(18,2)")]
    public decimal CostPrice { get; internal set; }
    /// <summary>
    /// The Range attributes are validation metadata only, and the constructor below assigns
    /// whatever it receives without checking them. That constructor also overwrites the
    /// initializers (MaxBuy 0, MinBuy 1, Sort 0), so those values remain only on instances made
    /// through the protected constructor.
    /// </summary>
    [Range(0, int.MaxValue)]
    public int MaxBuy { get; internal set; } = 0;
    [Range(0, int.MaxValue)]
    public int MinBuy { get; internal set; } = 1;
    [Range(0, int.MaxValue)]
    public int Sort { get; internal set; } = 0;
    [Range(0, int.MaxValue)]
    public int StockAlarm { get; internal set; }
    public ReduceStockType ReduceStockType { get; internal set; }
    [Range(0, int.MaxValue)]
    public int SalesVolume { get; internal set; }
    [Range(0, int.MaxValue)]
    public int VirtualSalesVolume { get; internal set; }
    /// <summary>
    /// The review counters carry no Range attribute, so no lower bound is declared for them.
    /// </summary>
    public int EvaluateCount {  get; internal set; }
    public int EvaluatePictureCount {  get; internal set; }
    public int EvaluateVideoCount {  get; internal set; }
    public int EvaluateAppendCount {  get; internal set; }
    public int EvaluateGoodCount {  get; internal set; }
    public int EvaluateBadCount {  get; internal set; }
    public int EvaluateNeutralCount {  get; internal set; }
    public bool IsDistribution { get; internal set; }
    public bool IsMemberDiscount { get; internal set; }
    public int ValidityDate { get; internal set; }
    public bool IsFreeShipping { get; internal set; } //是否免运费
    public Guid? ShippingTemplateId { get; internal set; }
    [MaxLength(500)]
    public string Introduction { get; internal set; }
    [MaxLength(20)]
    public string Unit { get; internal set; }
    public bool IsAllowExchangeGoods { get; internal set; }
    public bool IsAllowReturn { get; internal set; }
    public bool IsAutoRefund { get; internal set; }
    /// <summary>
    /// OpeningTimeType has a public setter, unlike its neighbours, so code outside this assembly
    /// may change it after construction.
    /// </summary>
    public GoodsOpeningTimeType OpeningTimeType { get; set; }
    public DateTime OpeningTime { get; internal set; }
    public DateTime PublishDate { get; internal set; }
    /// <summary>
    /// DefaultSKUId is nullable, so a goods row can exist with no default SKU chosen.
    /// </summary>
    public Guid? DefaultSKUId { get; internal set; }
    public GoodsStatus Status { get; internal set; }
    public GoodsType Type { get; internal set; }
    [MaxLength(1000)]
    public string Thumb { get; internal set; }
    [MaxLength(500)]
    public string VideoUrl { get; internal set; }
    public bool IsGift { get; internal set; }
    [MaxLength(20)]
    public string PurchaseButton {get; internal set;}
    public bool IsRecommend { get; internal set; }
    public Guid SupplierId { get; internal set; }
    public long ItemId {  get; internal set; }
    [MaxLength(200)]
    public string LMItemId { get; internal set; }
    /// <summary>
    /// Through ISoftDelete, the ABP data filter hides rows whose IsDeleted is true from ordinary
    /// queries, and repository deletes set this flag instead of removing the row.
    /// </summary>
    public bool IsDeleted { get; set; }

    /// <summary>
    /// Parameterless constructor for Entity Framework Core to materialize rows; it leaves every
    /// property at its default or initializer value.
    /// </summary>
    protected Goods() { }

    /// <summary>
    /// Passes the id to the base aggregate and copies each remaining argument into its matching
    /// property one to one, with no validation or derivation. Arguments are positional, so swapping
    /// two of the same type, such as price and marketPrice, compiles and stores them swapped.
    /// </summary>
    internal Goods(Guid id, string name, string synopsis, string shareSynopsis, string code, string barCode, GoodsType type, string thumb, string videoUrl, decimal price, decimal marketPrice,
        decimal costPrice, int stockAlarm, ReduceStockType reduceStockType, int salesVolume, int virtualSalesVolume, int maxBuy, int minBuy, int evaluateCount,
        int evaluatePictureCount, int evaluateVideoCount, int evaluateAppendCount, int evaluateGoodCount, int evaluateBadCount, int evaluateNeutralCount,
        bool isDistribution, bool isMemberDiscount, int validityDate, bool isFreeShipping, string introduction, string unit, bool isAllowExchangeGoods, 
        bool isAllowReturn, bool isAutoRefund, DateTime publishDate, Guid? defaultSKUId, Guid channelId, string channelCode, Guid siteId, string siteCode, int sort,
        GoodsStatus status, GoodsOpeningTimeType openingTimeType, DateTime openingTime, bool isGift, string purchaseButton, bool isRecommend, string equityCardPrice,
        Guid supplierId, long itemId, string lmItemId)
        : base(id)
    {
        Name = name;
        Synopsis = synopsis;
        ShareSynopsis = shareSynopsis;
        Code = code;
        BarCode = barCode;
        Type = type;
        Thumb = thumb;
        VideoUrl = videoUrl;
        Price = price;
        MarketPrice = marketPrice;
        CostPrice = costPrice;
        StockAlarm = stockAlarm;
        ReduceStockType = reduceStockType;
        SalesVolume = salesVolume;
        VirtualSalesVolume = virtualSalesVolume;
        MaxBuy = maxBuy;
        MinBuy = minBuy;
        EvaluateCount = evaluateCount;
        EvaluatePictureCount = evaluatePictureCount;
        EvaluateVideoCount = evaluateVideoCount;
        EvaluateAppendCount = evaluateAppendCount;
        EvaluateGoodCount = evaluateGoodCount;
        EvaluateBadCount = evaluateBadCount;
        EvaluateNeutralCount = evaluateNeutralCount;
        IsDistribution = isDistribution;
        IsMemberDiscount = isMemberDiscount;
        ValidityDate = validityDate;
        IsFreeShipping = isFreeShipping;
        Introduction = introduction;
        Unit = unit;
        IsAllowExchangeGoods = isAllowExchangeGoods;
        IsAllowReturn = isAllowReturn;
        IsAutoRefund = isAutoRefund;
        PublishDate = publishDate;
        DefaultSKUId = defaultSKUId;
        ChannelId = channelId;
        ChannelCode = channelCode;
        SiteId = siteId;
        SiteCode = siteCode;
        Sort = sort;
        Status = status;
        OpeningTime = openingTime;
        IsGift = isGift;
        PurchaseButton = purchaseButton;
        IsRecommend = isRecommend;
        OpeningTimeType = openingTimeType;
        EquityCardPrice = equityCardPrice;
        SupplierId = supplierId;
        ItemId = itemId;
        LMItemId = lmItemId;
    }
}
