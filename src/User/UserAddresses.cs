/*
 * Represents one delivery address of a user on a site, as an ABP entity with a Guid key and a
 * tenant id. The MaxLength attributes cap the string lengths, and the Index attributes give EF
 * Core one single-column index each on TenantId, SiteCode and UserId. Setters other than TenantId
 * are internal, so code outside this assembly sets fields only through the constructor or the
 * domain service. Province, city and county each carry both a numeric id and a name.
 */
using JetBrains.Annotations;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.User;

/// <summary>
/// Each Index attribute names a single column and sets no uniqueness, so duplicate values are
/// allowed.
/// </summary>
[Index("TenantId")]
[Index("SiteCode")]
[Index("UserId")]
public class UserAddresses : Entity<Guid>, IMultiTenant
{
    /// <summary>
    /// 租户Id
    /// </summary>
    public Guid? TenantId { get; set; }

    /// <summary>
    /// 站点Id
    /// </summary>
    public Guid SiteId { get; internal set; }

    /// <summary>
    /// 站点标识
    /// </summary>
    [MaxLength(50)]
    public string SiteCode { get; internal set; }

    /// <summary>
    /// Owning user's id, set once at construction and not changed by the update methods.
    /// </summary>
    public Guid UserId { get; internal set; }

    /// <summary>
    /// 省Id
    /// </summary>
    public int ProvinceId { get; internal set; }

    /// <summary>
    /// 省名称
    /// </summary>
    [MaxLength(200)]
    public string ProvinceName { get; internal set; }

    /// <summary>
    /// 市Id
    /// </summary>
    public int CityId { get; internal set; }

    /// <summary>
    /// 市
    /// </summary>
    [MaxLength(200)]
    public string CityName { get; internal set; }

    /// <summary>
    /// 县Id
    /// </summary>
    public int CountyId { get; internal set; }

    /// <summary>
    /// 县
    /// </summary>
    [MaxLength(200)]
    public string CountyName { get; internal set; }

    /// <summary>
    /// 地址
    /// </summary>
    [MaxLength(500)]
    public string Address { get; internal set; }

    /// <summary>
    /// 姓名
    /// </summary>
    [MaxLength(200)]
    public string UserName { get; internal set; }

    /// <summary>
    /// 手机号
    /// </summary>
    [MaxLength(100)]
    public string Mobile { get; internal set; }

    /// <summary>
    /// 是否默认配送地址
    /// </summary>
    public bool IsDefault { get; internal set; }

    /// <summary>
    /// Parameterless constructor needed by EF Core to materialize rows; it leaves every property at
    /// its default.
    /// </summary>
    protected UserAddresses()
    {
        /* This constructor is for deserialization / ORM purpose */
    }

    /// <summary>
    /// The NotNull marks are only hints for static analysis, and on value-type parameters they have
    /// no effect; the body stores each argument as given. TenantId is not among the parameters, so
    /// the constructor leaves it null.
    /// </summary>
    internal UserAddresses(
        Guid id,
        [NotNull] Guid siteId,
        [NotNull] string siteCode,
        [NotNull] Guid userId,
        [NotNull] int provinceId,
        [NotNull] string provinceName,
        [NotNull] int cityId,
        [NotNull] string cityName,
        [NotNull] int countyId,
        [NotNull] string countyName,
        [NotNull] string address,
        [NotNull] string userName,
        [NotNull] string mobile,
        [NotNull] bool isDefault
    )
        : base(id)
    {
        SiteId = siteId;
        SiteCode = siteCode;
        UserId = userId;
        ProvinceId = provinceId;
        ProvinceName = provinceName;
        CityId = cityId;
        CityName = cityName;
        CountyId = countyId;
        CountyName = countyName;
        Address = address;
        UserName = userName;
        Mobile = mobile;
        IsDefault = isDefault;
    }
}
