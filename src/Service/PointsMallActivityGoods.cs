/*
 * Defines one SKU offered in a points-mall activity, linking the activity, goods and SKU by id and
 * keeping their names alongside. Each row holds a released count, a remaining count, a points
 * price and a money amount. Rows are tenant-scoped and soft-deletable, and EF Core indexes
 * TenantId, SiteCode, ActivityId, GoodsId and SkuId so lookups by any of them are indexed. Money
 * maps to decimal(18,2), so stored amounts have two decimal places. Only code in this assembly can
 * create rows.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.Service;
/// <summary>
/// 积分商城商品
/// </summary>
[Index(nameof(TenantId))]
[Index(nameof(SiteCode))]
[Index(nameof(ActivityId))]
[Index(nameof(GoodsId))]
[Index(nameof(SkuId))]
public class PointsMallActivityGoods : Entity<Guid>, ISoftDelete, IMultiTenant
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
    /// 活动id
    /// </summary>
    public Guid ActivityId { get; internal set; }

    /// <summary>
    /// 商品Id
    /// </summary>
    public Guid GoodsId { get; internal set; }

    /// <summary>
    /// 商品名称
    /// </summary>
    [MaxLength(200)]
    public string GoodsName { get; internal set; }

    /// <summary>
    /// skuId
    /// </summary>
    public Guid SkuId { get; internal set; }

    /// <summary>
    /// sku名称
    /// </summary>
    [MaxLength(200)]
    public string SkuName { get; internal set; }

    /// <summary>
    /// 发布数量
    /// </summary>
    [Range(0, int.MaxValue)]
    public int ReleaseCount { get; internal set; }

    /// <summary>
    /// 剩余数量
    /// </summary>
    [Range(0, int.MaxValue)]
    public int RemainderCount { get; internal set; }

    /// <summary>
    /// 兑换积分
    /// </summary>
    [Range(0, int.MaxValue)]
    public int Points { get; internal set; }

    /// <summary>
    /// 购买金额
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal Money { get; internal set; }

    /// <summary>
    /// Used by EF Core to build rows from the database.
    /// </summary>
    protected PointsMallActivityGoods() { }

    /// <summary>
    /// ReleaseCount and RemainderCount are both taken as arguments instead of one being derived
    /// from the other; a fresh listing of 100 would pass 100 and 100. All values, including points
    /// and money, are copied as given.
    /// </summary>
    internal PointsMallActivityGoods(
        Guid id,
        Guid siteId,
        string siteCode,
        Guid activityId,
        Guid goodsId,
        string goodsName,
        Guid skuId,
        string skuName,
        int releaseCount,
        int remainderCount,
        int points,
        decimal money) : base(id)
    {
        SiteId = siteId;
        SiteCode = siteCode;
        ActivityId = activityId;
        GoodsId = goodsId;
        GoodsName = goodsName;
        SkuId = skuId;
        SkuName = skuName;
        ReleaseCount = releaseCount;
        RemainderCount = remainderCount;
        Points = points;
        Money = money;
    }
}
