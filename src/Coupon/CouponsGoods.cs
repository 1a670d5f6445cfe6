using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using System;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.Coupon;
/// <summary>
/// 优惠券使用范围-DDD领域实体
/// </summary>
[Index(nameof(TenantId))]
[Index(nameof(SiteCode))]
[Index(nameof(CouponsId))]
[Index(nameof(GoodsId))]
[Index(nameof(SkuId))]
public class CouponsGoods : Entity<System.Guid>, ISoftDelete, IMultiTenant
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
    /// 优惠券ID
    /// </summary>
    public System.Guid CouponsId { get; internal set; }

    /// <summary>
    /// 商品ID
    /// </summary>
    public System.Guid GoodsId { get; internal set; }

    /// <summary>
    /// 商品名称
    /// </summary>
    [MaxLength(200)]
    public string GoodsName { get; internal set; }

    /// <summary>
    /// 规格ID
    /// </summary>
    public System.Guid SkuId { get; internal set; }

    /// <summary>
    /// 规格名称
    /// </summary>
    [MaxLength(200)]
    public string SkuName { get; internal set; }

    /// <summary>
    /// 构造函数
    /// </summary>
    protected CouponsGoods()
    {//仅做序列化
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="id"></param>
    /// <param name="siteId"></param>
    /// <param name="siteCode"></param>
    /// <param name="couponsId"></param>
    /// <param name="goodsId"></param>
    /// <param name="goodsName"></param>
    /// <param name="skuId"></param>
    /// <param name="skuName"></param>
    public CouponsGoods
    (
        System.Guid id,
        System.Guid siteId,
        string siteCode,
        System.Guid couponsId,
        System.Guid goodsId,
        string goodsName,
        System.Guid skuId,
        string skuName
    ) : base(id)
    {
        // Each row links one coupon to one goods SKU. A coupon limited to several SKUs needs one
        // row per SKU.
        SiteId = siteId;
        SiteCode = siteCode;
        // CouponsId is kept as a plain Guid, and only its index is declared here.
        CouponsId = couponsId;
        GoodsId = goodsId;
        // The goods and SKU names are copied when the row is built, so they keep the values from
        // that moment.
        GoodsName = goodsName;
        SkuId = skuId;
        SkuName = skuName;
    }
}
