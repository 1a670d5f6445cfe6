/*
 * Represents a coupon issued to a user on a site. It keeps its own copy of the coupon's name,
 * synopsis, type, parameter, usage condition, validity window, image and goods-coupon type as they
 * were when the coupon was issued. The index attributes ask EF Core for separate single-column
 * indexes on TenantId, SiteCode, UserId and CouponsId. The public constructor fills these fields,
 * sets IsUsed (false by default) and stamps CreateTime. Afterwards the copied fields and IsUsed
 * can only change from inside this assembly, while CreateTime stays publicly settable.
 */
using System;
using JetBrains.Annotations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.User;

/// <summary>
/// 用户优惠券
/// </summary>
[Index(nameof(TenantId))]
[Index(nameof(SiteCode))]
[Index(nameof(UserId))]
[Index(nameof(CouponsId))]
public class UserCoupons : Entity<Guid>, ISoftDelete, IMultiTenant
{
    /// <summary>
    /// Null for host-side rows; ABP's tenant filter scopes queries by this value.
    /// </summary>
    public Guid? TenantId { get; set; }
    /// <summary>
    /// With ISoftDelete, ABP marks rows deleted through this flag and hides them from default
    /// queries.
    /// </summary>
    public bool IsDeleted { get; set; }
        
    /// <summary>
    /// 站点ID
    /// </summary>
    public Guid SiteId { get; internal set; }

    /// <summary>
    /// 站点编码
    /// </summary>
    [MaxLength(50)]
    public string SiteCode { get; internal set; }

    /// <summary>
    /// 用户ID
    /// </summary>
    public Guid UserId { get; internal set; }
        
    /// <summary>
    /// 优惠券ID
    /// </summary>
    public Guid CouponsId { get; internal set; }
        
    #region 优惠券快照 

    /// <summary>
    /// 优惠劵名称
    /// </summary>
    [MaxLength(200)]
    public string CouponsName { get; internal set; }
        
    /// <summary>
    /// 优惠劵简介
    /// </summary>
    [MaxLength(500)]
    public string CouponsSynopsis { get; internal set; }
        
    /// <summary>
    /// 优惠券类型
    /// </summary>
    public ShopCouponsType CouponsType { get; internal set; }
        
    /// <summary>
    /// 优惠券参数
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal CouponsParam { get; internal set; }
      
    /// <summary>
    /// 优惠券使用条件
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal CouponsCondition { get; internal set; }
        
    /// <summary>
    /// 优惠券起始使用时间
    /// </summary>
    public DateTime ValidityStartTime { get; internal set; }

    /// <summary>
    /// 优惠券期限-结束时间
    /// </summary>
    public DateTime ValidityEndTime { get; internal set; }

    /// <summary>
    /// 优惠券图片
    /// </summary>
    [MaxLength(1000)]
    public string CouponsImage { get; internal set; }
    
    /// <summary>
    /// 优惠劵类型
    /// </summary>
    public ShopGoodsCouponsType ShopGoodsCouponsType { get; internal set; }
    #endregion

    /// <summary>
    /// 是否已使用 
    /// </summary>
    public bool IsUsed { get; internal set; } = false;

    /// <summary>
    /// 创建时间
    /// </summary>
    public DateTime CreateTime { get; set; }

    /// <summary>
    /// A parameterless constructor for EF Core materialization that other callers cannot reach.
    /// </summary>
    protected UserCoupons()
    {
    }

    /// <summary>
    /// Stores every value as given, so callers must supply a sensible validity window, with
    /// ValidityStartTime before ValidityEndTime.
    /// </summary>
    public UserCoupons(
        Guid id,
        Guid siteId,
        string siteCode,
        Guid userId,
        Guid couponsId,
        string couponsName,
        string couponsSynopsis,
        ShopCouponsType couponsType,
        decimal couponsParam,
        decimal couponsCondition,
        DateTime validityStartTime,
        DateTime validityEndTime,
        string couponsImage,
        ShopGoodsCouponsType shopGoodsCouponsType,
        bool isUsed = false
    ) : base(id)
    {
        SiteId = siteId;
        SiteCode = siteCode;
        UserId = userId;
        // CouponsId points back to the source coupon. The fields set after it are held in this
        // record's own columns, so later edits to that coupon do not change them.
        CouponsId = couponsId;
        CouponsName = couponsName;
        CouponsSynopsis = couponsSynopsis;
        CouponsType = couponsType;
        CouponsParam = couponsParam;
        CouponsCondition = couponsCondition;
        ValidityStartTime = validityStartTime;
        ValidityEndTime = validityEndTime;
        CouponsImage = couponsImage;
        ShopGoodsCouponsType = shopGoodsCouponsType;
        // Because isUsed defaults to false, a newly issued coupon is unused unless the caller
        // passes true.
        IsUsed = isUsed;
        // Uses the local clock (DateTime.Now), not UTC. Callers cannot pass a time here, but they
        // can overwrite it afterwards through the public setter.
        CreateTime = DateTime.Now;
    }
}
