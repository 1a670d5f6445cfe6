/*
 * Defines a points-mall activity that belongs to a tenant and a site, with a name, a start and end
 * time, a direct-buy flag, a purchase limit and a status. EF Core indexes on TenantId and SiteCode
 * support lookups by tenant and by site. Through ISoftDelete, ABP flags rows as deleted instead of
 * removing them. Creation is internal, so only code in this assembly can create activities.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Enum;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.Service;

/// <summary>
/// 积分商城活动
/// </summary>
[Index(nameof(TenantId))]
[Index(nameof(SiteCode))]
public class PointsMallActivity : Entity<Guid>, ISoftDelete, IMultiTenant
{
    public Guid? TenantId { get; set; }

    /// <summary>
    /// 是否删除
    /// </summary>
    public bool IsDeleted { get; set; }

    /// <summary>
    /// 站点 Id
    /// </summary>
    public Guid SiteId { get; internal set; }

    /// <summary>
    /// 站点 Code (Sites.Code)
    /// </summary>
    [MaxLength(50)]
    public string SiteCode { get; internal set; }

    /// <summary>
    /// 活动名称
    /// </summary>
    [MaxLength(200)]
    public string Name { get; internal set; }

    /// <summary>
    /// 活动开始时间
    /// </summary>
    public DateTime StartTime { get; internal set; }

    /// <summary>
    /// 活动结束时间
    /// </summary>
    public DateTime EndTime { get; internal set; }

    /// <summary>
    /// 直接购买
    /// </summary>
    public bool IsDirectBuy { get; internal set; }

    /// <summary>
    /// 限购
    /// </summary>
    [Range(0, int.MaxValue)]
    public int LimitCount { get; internal set; }

    /// <summary>
    /// 创建时间
    /// </summary>
    public DateTime CreateTime { get; internal set; }

    /// <summary>
    /// 状态
    /// </summary>
    public Status Status { get; internal set; }

    /// <summary>
    /// Used by EF Core to build rows; it does not set CreateTime, which comes from the database
    /// instead.
    /// </summary>
    protected PointsMallActivity()
    {
    }

    /// <summary>
    /// CreateTime comes from the server's local clock (DateTime.Now) when the object is built, not
    /// from a parameter. StartTime and EndTime are not compared here. The Range on LimitCount only
    /// takes effect in DataAnnotations validation, so this constructor copies any int.
    /// </summary>
    internal PointsMallActivity(Guid id, Guid siteId,
        string siteCode, string name, DateTime startTime, DateTime endTime, bool isDirectBuy, int limitCount, Status status) : base(id)
    {
        SiteId = siteId;
        SiteCode = siteCode;
        Name = name;
        StartTime = startTime;
        EndTime = endTime;
        IsDirectBuy = isDirectBuy;
        LimitCount = limitCount;
        CreateTime = DateTime.Now;
        Status = status;
    }
}
