/*
 * Defines a marketing activity aggregate for one site and channel. It holds the title, image, tag,
 * type, time window, order payment time limit, member level list, reward switches, status, how
 * goods join, and two configuration strings. It derives from ABP's audited aggregate root, so
 * creation and modification audit fields come from the base class. Soft deletion and tenant
 * filtering come from ISoftDelete and IMultiTenant. Rows are built through the internal
 * constructor, and most fields change afterwards only through same-assembly code via internal
 * setters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Common;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Site;
using Status = QuaviNia.XTime.Enum.Status;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 营销活动
/// </summary>
[Index(nameof(TenantId))]
[Index(nameof(SiteCode))]
[Index(nameof(ChannelCode))]
public class Marketing : AuditedAggregateRoot<Guid>, ISoftDelete, IMultiTenant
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
    /// 活动所属营销会话ID
    /// </summary>
    public Guid? MarketingSessionId { get;  internal set; }
    
    /// <summary>
    /// 标题
    /// </summary>
    [MaxLength(200)]
    public string Title { get; internal set; }

    /// <summary>
    /// 图片
    /// </summary>
    [MaxLength(500)]
    public string ImgUrl { get; internal set; }

    /// <summary>
    /// 标记
    /// </summary>
    [MaxLength(50)]
    public string Tag { get; internal set; }

    /// <summary>
    /// 订单支付时限(单位分钟)
    /// </summary>
    [Range(0, Int32.MaxValue)]
    public int OrderExpire { get; internal set; }

    /// <summary>
    /// 营销活动类型 (Union,Flash,HandSelected,Coupon,Bulk,Recommended,Discount,FullDiscount,FullReduction)
    /// </summary>
    public ShopMarketingType Type { get; internal set; }

    /// <summary>
    /// 介绍
    /// </summary>
    [MaxLength(500)]
    public string Introduce { get; internal set; }

    /// <summary>
    /// 会员级别(逗号分隔，比如：1,2表示1、2级会员可参与)
    /// </summary>
    public string LevelIds { get; internal set; }

    /// <summary>
    /// 开始时间
    /// </summary>
    public DateTime StartTime { get; internal set; }

    /// <summary>
    /// 结束时间
    /// </summary>
    public DateTime EndTime { get; internal set; }

    /// <summary>
    /// 参与活动后可获得的优惠券
    /// </summary>
    public bool UseCoupon { get; internal set; }

    /// <summary>
    /// 参与活动后可获得的再减
    /// </summary>
    public bool UseReduction { get; internal set; }

    /// <summary>
    /// 参与活动后可获得的积分
    /// </summary>
    public bool UseRedeemPoints { get; internal set; }

    /// <summary>
    /// 营销的状态(Draft[草稿],Enable[启用]，Disable[不可用]，Deleted[已删除])
    /// </summary>
    public Status Status { get; internal set; }

    /// <summary>
    /// 商品参与方式( ALL[全部商品，默认]，ByCollect[按商品收藏单]，IndividualGoods[单个商品])
    /// </summary>
    public ShopMarketingGoodsJoinType GoodsJoinType { get; set; }

    /// <summary>
    /// 额外配置项目
    /// { 
    ///     限购商品
    ///     availableFieldOptions ,
    /// 
    ///     包邮商品
    ///     freeShippingGoodsIds
    /// 
    /// }
    /// </summary>
    public string Config { get; internal set; }
    
    /// <summary>
    /// 默认的配置配置用于清除所有的配置项目
    /// </summary>
    public string OriginalConfig { get; internal set; }
    

    /// <summary>
    /// 是否推荐
    /// </summary>
    public bool IsRecommend { get; internal set; }

    /// <summary>
    /// 是否删除
    /// </summary>
    public bool IsDeleted { get; set; }

    /// <summary>
    /// Parameterless constructor for the ORM; audit fields are filled from stored values, not set
    /// here.
    /// </summary>
    protected Marketing()
    {
    }


    /// <summary>
    /// Performs no validation: empty ids, reversed time windows and undefined enum values are
    /// stored as given.
    /// </summary>
    internal Marketing(Guid id,
        Guid siteId,
        string siteCode,
        Guid channelId,
        string channelCode,
        Guid? marketingSessionId,
        string title,
        string imgUrl,
        string tag,
        int orderExpire,
        ShopMarketingType type,
        string introduce,
        string levelIds,
        DateTime startTime,
        DateTime endTime,
        bool useCoupon,
        bool useReduction,
        bool useRedeemPoints,
        Status status,
        ShopMarketingGoodsJoinType goodsJoinType,
        string config,
        string originalConfig,
        bool isRecommend) : base(id)
    {
        SiteId = siteId;
        SiteCode = siteCode;
        ChannelId = channelId;
        ChannelCode = channelCode;
        MarketingSessionId = marketingSessionId;
        Title = title;
        ImgUrl = imgUrl;
        Tag = tag;
        // OrderExpire is in minutes per its documentation; zero or a negative number is stored
        // unchanged because the Range attribute is not enforced on assignment.
        OrderExpire = orderExpire;
        Type = type;
        Introduce = introduce;
        // LevelIds is stored as the raw comma-separated string, for example "1,2" for levels 1 and
        // 2; it is not split or checked here.
        LevelIds = levelIds;
        StartTime = startTime;
        EndTime = endTime;
        // The three Use switches only record whether coupons, extra reductions and points apply;
        // nothing here computes those rewards.
        UseCoupon = useCoupon;
        UseReduction = useReduction;
        UseRedeemPoints = useRedeemPoints;
        Status = status;
        // GoodsJoinType is the only business field with a public setter, so code outside this
        // assembly can change it after construction.
        GoodsJoinType = goodsJoinType;
        // Config and OriginalConfig are set independently from two arguments; the constructor does
        // not derive either from the other.
        Config = config;
        OriginalConfig = originalConfig;
        IsRecommend = isRecommend;
    }
}
