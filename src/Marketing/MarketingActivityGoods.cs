/*
 * Holds one goods SKU's terms within a marketing activity: goods type, discount percentage or
 * reduction amount, activity price, stock, description link, sort order and which level the
 * discount applies to. The row carries the activity's id, type and session id, plus site and
 * channel, with indexes for lookups by tenant, site, channel, activity, goods and SKU. It has a
 * public constructor and no ISoftDelete, so deleting through ABP's repositories removes the row
 * rather than flagging it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Site;

namespace QuaviNia.XTime.Shop.Marketing;


/// <summary>
/// 营销活动包含的商品
/// </summary>
[Index(nameof(TenantId))]
[Index(nameof(SiteCode))]
[Index(nameof(ChannelCode))]
[Index(nameof(MarketingId))]
[Index(nameof(GoodsId))]
[Index(nameof(SkuId))]
public class MarketingActivityGoods : Entity<Guid>,  IMultiTenant
{
    /// <summary>
    /// 支持多租户
    /// </summary>
    public Guid? TenantId { get; set; }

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
    /// 渠道Id
    /// </summary>
    public Guid ChannelId { get; internal set; }

    /// <summary>
    /// 渠道Code
    /// </summary>
    [MaxLength(50)]
    public string ChannelCode { get; internal set; }
    
    /// <summary>
    /// 营销Id
    /// </summary>
    public Guid MarketingId { get; internal set; }
    
    /// <summary>
    /// 营销活动类型 (Union,Flash,HandSelected,Coupon,Bulk,Recommended,Discount,FullDiscount,FullReduction)
    /// </summary>
    public ShopMarketingType Type { get; internal set; }
    
    /// <summary>
    /// 活动所属营销会话ID
    /// </summary>
    public Guid? MarketingSessionId { get;  internal set; }
    
    /// <summary>
    /// 商品类型
    /// </summary>
    public ShopMarketingGoodType GoodType { get; internal set; }

    /// <summary>
    /// 价格计收方式
    /// </summary>
    public ShopMarketingDiscountType? DiscountType { get ; set; }

    /// <summary>
    /// 商品Id
    /// </summary>
    public Guid GoodsId { get; internal set; }
    
    /// <summary>
    /// 规格Id
    /// </summary>
    public Guid SkuId { get; internal set; }

    /// <summary>
    /// 折扣让利 0-100的数值
    /// </summary>
    public float Discount { get; internal set; }

    /// <summary>
    /// 满减商品优惠金额
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    
    public decimal ReduceMoney { get; internal set; }

    /// <summary>
    /// 此商品在营销活动下的价格
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal PresentPrice { get; internal set; }

    /// <summary>
    /// 库存
    /// </summary>
    [Range(0, Int32.MaxValue)]
    public int Stock { get; internal set; }
    
    /// <summary>
    /// 营销活动商品描述
    /// </summary>
    [MaxLength(500)]
    public string HtmlUrl { get; internal set; }
    
    /// <summary>
    /// 排序
    /// </summary>
    [Range(0, Int32.MaxValue)]
    public int Sort { get; internal set; }

    /// <summary>
    /// 是否是默认定价
    /// </summary>
    public bool IsDefault { get; internal set; }
    
    /// <summary>
    /// 折扣让利类型 0-全局 1-规格 2-会员
    /// </summary>
    [Range(0, Int32.MaxValue)]
    public int DiscountLevel { get; internal set; }
    
    

    /// <summary>
    /// Used by the ORM to rebuild rows.
    /// </summary>
    protected MarketingActivityGoods()
    {
        
    }

    /// <summary>
    /// The constructor is public, so code outside this assembly can create rows even though it
    /// cannot change most fields afterwards.
    /// </summary>
    public MarketingActivityGoods(Guid id,
        Guid siteId,
        string siteCode,
        Guid channelId,
        string channelCode,
        Guid marketingId,
        ShopMarketingType type,
        Guid? marketingSessionId,
        Guid goodsId,
        ShopMarketingGoodType goodType,
        ShopMarketingDiscountType? discountType,
        Guid skuId,
        float discount,
        decimal reduceMoney,
        decimal presentPrice,
        int stock,
        string htmlUrl,
        int sort,
        bool isDefault,
        int discountLevel) : base(id)
    {
        SiteId = siteId;
        SiteCode = siteCode;
        ChannelId = channelId;
        ChannelCode = channelCode;
        MarketingId = marketingId;
        Type = type;
        MarketingSessionId = marketingSessionId;
        GoodsId = goodsId;
        GoodType = goodType;
        // DiscountType may be null and also has a public setter; nothing here ties it to the
        // Discount or ReduceMoney values.
        DiscountType = discountType;
        SkuId = skuId;
        // Discount is a float documented as 0 to 100, but no range check runs here, so the
        // caller's value is stored unchanged.
        Discount = discount;
        ReduceMoney = reduceMoney;
        // PresentPrice is stored as given; it is not computed from Discount or ReduceMoney.
        PresentPrice = presentPrice;
        Stock = stock;
        HtmlUrl = htmlUrl;
        Sort = sort;
        IsDefault = isDefault;
        // DiscountLevel is a plain int documented as 0 global, 1 per SKU, 2 per member level;
        // values outside those are not rejected.
        DiscountLevel = discountLevel;
    }
}
