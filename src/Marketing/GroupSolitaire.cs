/*
 * Describes one group-buy chain started for a distributor, scoped by site and tenant. It holds the
 * chain's title, images, time window, visit and join counters, the initiator's goods as a string,
 * visibility and status. Database indexes are declared on tenant, site code and distributor. Rows
 * are created through the internal constructor, which stamps the creation time itself, and the ORM
 * rebuilds stored rows through the protected one.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Enum;
using Status = QuaviNia.XTime.Enum.Status;

namespace QuaviNia.XTime.Shop.Marketing;


/// <summary>
/// 拼团接龙
/// </summary>
[Index(nameof(TenantId))]
[Index(nameof(SiteCode))]
[Index(nameof(DistributionUserId))]
public class GroupSolitaire : Entity<Guid>, ISoftDelete, IMultiTenant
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
    /// 拼团接龙标题
    /// </summary>
    [MaxLength(200)]
    public string Title { get; internal set; }

    /// <summary>
    /// 拼团接龙简介
    /// </summary>
    [MaxLength(500)]
    public string Synopsis { get; internal set; }
    
    /// <summary>
    /// 拼团接龙图片
    /// </summary>
    [MaxLength(1000)]
    public string Images { get; internal set; }
    
    /// <summary>
    /// 拼团接龙开始时间
    /// </summary>
    public DateTime StartTime { get; internal set; }
    
    /// <summary>
    /// 拼团接龙结束时间
    /// </summary>
    public DateTime EndTime { get; internal set; }
    
    /// <summary>
    /// 拼团接龙浏览次数
    /// </summary>
    [Range(0, Int32.MaxValue)]
    public int VisitCount { get; internal set; }
    
    /// <summary>
    /// 拼团接龙参与次数
    /// </summary>
    [Range(0, Int32.MaxValue)]
    public int JoinCount { get; internal set; }
    
    /// <summary>
    /// 分销商Id
    /// </summary>
    public Guid DistributionUserId { get; internal set; }
    
    
    /// <summary>
    /// 发起人拼团的商品列表
    /// </summary>
    public string OrderGoodsJson { get; internal set; }

    /// <summary>
    /// 创建时间
    /// </summary>
    public DateTime CreateTime { get; internal set; }
    
    /// <summary>
    /// 是否公开
    /// </summary>
    public bool IsPublic { get; internal set; }
    
    /// <summary>
    /// 拼团接龙状态
    /// </summary>
    public Status Status { get; internal set; }
    
    /// <summary>
    /// Used by the ORM to rebuild rows; CreateTime then comes from the stored value, not from the
    /// clock.
    /// </summary>
    protected GroupSolitaire()
    {
    }

    internal GroupSolitaire(
        Guid id, 
        Guid siteId, 
        string siteCode,
        string title, 
        string synopsis, 
        string images,
        DateTime startTime, 
        DateTime endTime, 
        int visitCount,
        int joinCount,
        Guid distributionUserId,
        string orderGoodsJson,
        bool isPublic, 
        Status status)
    : base(id)    
    {
        SiteId = siteId;
        SiteCode = siteCode;
        Title = title;
        Synopsis = synopsis;
        Images = images;
        // StartTime and EndTime are stored as passed; nothing here checks that the start comes
        // before the end.
        StartTime = startTime;
        EndTime = endTime;
        // The Range attributes on the counters are not enforced by assignment, so a negative count
        // passed here is kept as is.
        VisitCount = visitCount;
        JoinCount = joinCount;
        DistributionUserId = distributionUserId;
        // The goods list is kept as a raw string and is not parsed or checked as JSON here.
        OrderGoodsJson = orderGoodsJson;
        // Creation time is the server's local clock at construction (DateTimeKind.Local), not UTC
        // and not a caller-supplied value.
        CreateTime = DateTime.Now;
        IsPublic = isPublic;
        Status = status;
    }
}
