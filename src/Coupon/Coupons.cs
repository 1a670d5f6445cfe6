using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Site.Site;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.Coupon;
/// <summary>
/// 优惠券-DDD领域实体
/// </summary>
[Index(nameof(TenantId))]
[Index(nameof(SiteCode))]
public class Coupons : AuditedAggregateRoot<System.Guid>, ISoftDelete, IMultiTenant
{
    /// <summary>
    /// 多租户ID
    /// </summary>
    /// <returns></returns>
    public Guid? TenantId { get; set; }
    /// <summary>
    /// 逻辑删除
    /// </summary>
    public bool IsDeleted { get; set; }

    /// <summary>
    /// 站点 ID
    /// </summary>
    public Guid SiteId { get; internal set; }
    /// <summary>
    ///  站点编码
    /// </summary>
    [MaxLength(50)]
    public string SiteCode { get; internal set; }
    /// <summary>
    /// 优惠券名称
    /// </summary>
    [MaxLength(200)]
    public string Name { get; internal set; }

    /// <summary>
    /// 简介
    /// </summary>
    [MaxLength(500)]
    public string Synopsis { get; internal set; }

    /// <summary>
    /// 优惠券类型（后续充值、关怀可能会用到！）
    /// </summary>
    public ShopCouponsType CouponsType { get; internal set; }

    /// <summary>
    /// 优惠券参数:优惠金额或优惠比率
    /// </summary>
    [Range(0d, 7.922816251426434E+28)]
    [Column(TypeName = "decimal(18,2)")]
    public decimal CouponsParam { get; internal set; }

    /// <summary>
    /// 优惠券使用条件:满多少金额
    /// </summary>
    [Range(0d, 7.922816251426434E+28)]
    [Column(TypeName = "decimal(18,2)")]
    public decimal? CouponsCondition { get; internal set; }

    /// <summary>
    /// 发行开始时间
    /// </summary>
    public DateTime ReleaseStartTime { get; internal set; }

    /// <summary>
    /// 发行结束时间
    /// </summary>
    public DateTime ReleaseEndTime { get; internal set; }

    /// <summary>
    /// 有效期类型（当前时间,指定时间）
    /// </summary>
    public ValidityType ValidityType { get; internal set; }

    /// <summary>
    /// 有效天数
    /// </summary>
    [Range(0, int.MaxValue)]
    public int ValidityCount { get; internal set; }

    /// <summary>
    /// 有效期限
    /// </summary>
    public DateTime ValidityTime { get; internal set; }

    /// <summary>
    /// 使用范围（限定商品，全场）
    /// </summary>
    public ShopGoodsCouponsType ShopGoodsCouponsType { get; internal set; }

    /// <summary>
    /// 发行数量
    /// </summary>
    [Range(0, int.MaxValue)]
    public int ReleaseCount { get; internal set; }

    /// <summary>
    /// 剩余数量
    /// </summary>
    [Range(0, int.MaxValue)]
    public int RemainderCount { get; internal set; }

    /// <summary>
    /// 领取限制(用户ID集合字符以;分割)
    /// </summary>
    public string ReceiveLimit { get; internal set; }

    /// <summary>
    /// 优惠券图片
    /// </summary>
    [MaxLength(1000)]
    public string CouponsImage { get; internal set; }

    /// <summary>
    /// 状态
    /// </summary>
    public Status Status { get; internal set; }

    /// <summary>
    /// 构造函数
    /// </summary>
    protected Coupons()
    {//仅做序列化
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="id"></param>
    /// <param name="siteId"></param>
    /// <param name="siteCode"></param>
    /// <param name="name"></param>
    /// <param name="synopsis"></param>
    /// <param name="couponsType"></param>
    /// <param name="couponsParam"></param>
    /// <param name="couponsCondition"></param>
    /// <param name="releaseStartTime"></param>
    /// <param name="releaseEndTime"></param>
    /// <param name="validityType"></param>
    /// <param name="validityCount"></param>
    /// <param name="validityTime"></param>
    /// <param name="shopGoodsCouponsType"></param>
    /// <param name="releaseCount"></param>
    /// <param name="remainderCount"></param>
    /// <param name="receiveLimit"></param>
    /// <param name="couponsImage"></param>
    /// <param name="status"></param>
    internal Coupons
    (
        System.Guid id,
        System.Guid siteId,
        string siteCode,
        string name,
        string synopsis,
        ShopCouponsType couponsType,
        decimal couponsParam,
        decimal? couponsCondition,
        DateTime releaseStartTime,
        DateTime releaseEndTime,
        ValidityType validityType,
        int validityCount,
        DateTime validityTime,
        ShopGoodsCouponsType shopGoodsCouponsType,
        int releaseCount,
        int remainderCount,
        string receiveLimit,
        string couponsImage,
        Status status
    ) : base(id)
    {
        // The constructor is internal, so only the domain assembly, such as CouponsManager, can
        // create coupons. TenantId and IsDeleted are not set here.
        SiteId = siteId;
        SiteCode = siteCode;
        Name = name;
        Synopsis = synopsis;
        CouponsType = couponsType;
        // CouponsParam means a discount amount or a discount ratio depending on CouponsType. The
        // decimal(18,2) column keeps two decimal places, so a ratio of 0.855 is not stored as
        // given.
        CouponsParam = couponsParam;
        // CouponsCondition is the spend threshold ("满多少金额"). It may be null.
        CouponsCondition = couponsCondition;
        ReleaseStartTime = releaseStartTime;
        ReleaseEndTime = releaseEndTime;
        // Per the property comments, ValidityType decides whether ValidityCount (days) or
        // ValidityTime (a fixed deadline) applies. Both are stored whichever is chosen.
        ValidityType = validityType;
        ValidityCount = validityCount;
        ValidityTime = validityTime;
        ShopGoodsCouponsType = shopGoodsCouponsType;
        // ReleaseCount and RemainderCount are set independently. Nothing here requires the
        // remainder to be no greater than the release count.
        ReleaseCount = releaseCount;
        RemainderCount = remainderCount;
        // ReceiveLimit holds user IDs separated by ';', as one string.
        ReceiveLimit = receiveLimit;
        CouponsImage = couponsImage;
        Status = status;
    }
}
