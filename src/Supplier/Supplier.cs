/*
 * Defines a supplier that belongs to one site, holding a name, synopsis, code, province, city and
 * county ids, address, contact details, sort order, status and supplier type. It is tenant-scoped
 * and soft-deletable, and EF Core indexes TenantId and SiteCode. Setters and the full constructor
 * are internal, so only code in this assembly, such as SupplierManager, can set fields; that
 * manager also enforces per-site code uniqueness.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Supplier;

/// <summary>
/// 供应商
/// </summary>
[Index(nameof(TenantId))]
[Index(nameof(SiteCode))]
public class Supplier : Entity<Guid>, ISoftDelete, IMultiTenant
{
    /// <summary>
    /// ABP's multi-tenant filter limits queries to the current tenant using this value; null marks
    /// a host-side row.
    /// </summary>
    public Guid? TenantId { get; set; }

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
    /// 供应商名称
    /// </summary>
    [MaxLength(200)]
    public string Name { get; internal set; }

    /// <summary>
    /// 简介
    /// </summary>
    [MaxLength(500)]
    public string Synopsis { get; internal set; }


    /// <summary>
    /// 编码
    /// </summary>
    [MaxLength(50)]
    public string Code { get; internal set; }

    /// <summary>
    /// 地址
    /// </summary>
    public int ProvinceId { get; internal set; }
    /// <summary>
    /// CityId and CountyId have no doc of their own; together with ProvinceId above they make up
    /// the region, each stored as a plain int id.
    /// </summary>
    public int CityId { get; internal set; }
    public int CountyId { get; internal set; }

    /// <summary>
    /// 地址
    /// </summary>
    [MaxLength(500)]
    public string Address { get; internal set; }

    /// <summary>
    /// 联系人
    /// </summary>
    [MaxLength(200)]
    public string UserName { get; internal set; }

    /// <summary>
    /// 联系电话
    /// </summary>
    [MaxLength(100)]
    public string UserMobile { get; internal set; }
    /// <summary>
    /// 联系邮箱
    /// </summary>
    [MaxLength(100)]
    public string UserEmail { get; internal set; }


    /// <summary>
    /// 序号
    /// </summary>
    [Range(0, int.MaxValue)]
    public int Sort { get; internal set; }

    /// <summary>
    /// 状态
    /// </summary>
    public Status Status { get; internal set; }

    /// <summary>
    /// 供应商性质
    /// </summary>
    public SupplierType SupplierType { get; internal set; }


    /// <summary>
    /// 是否已删除
    /// </summary>
    public bool IsDeleted { get; set; }

    /// <summary>
    /// Used by EF Core to build rows from the database.
    /// </summary>
    protected Supplier()
    {
    }

    /// <summary>
    /// Copies the arguments as given. SupplierManager passes an empty code here and sets the
    /// trimmed, checked code afterwards.
    /// </summary>
    internal Supplier(
        Guid id,
        Guid siteId,
        string siteCode,
        string name,
        string synopsis,
        string code,
        int provinceId,
        int cityId,
        int countyId,
        string address,
        string userName,
        string userMobile,
        string userEmail,
        int sort,
        Status status,
        SupplierType supplierType)
        : base(id)
    {
        SiteId = siteId;
        SiteCode = siteCode;
        Name = name;
        Synopsis = synopsis;
        Code = code;
        ProvinceId = provinceId;
        CityId = cityId;
        CountyId = countyId;
        Address = address;
        UserName = userName;
        UserMobile = userMobile;
        UserEmail = userEmail;
        Sort = sort;
        Status = status;
        SupplierType = supplierType;
    }
}
