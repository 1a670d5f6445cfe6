/*
 * Stores one balance-change record for a user on a site: the amount added, the balance before and
 * after, a frozen amount, the capital and change types, a synopsis and a creation time. Every
 * setter except TenantId and IsDeleted is internal, so these values can only be assigned from this
 * assembly, normally once through the internal constructor.
 */
using System;
using JetBrains.Annotations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.User;

/// <summary>
/// 用户资金流水记录
/// </summary>
public class UserCapitalAccounts : Entity<Guid>, IMultiTenant, ISoftDelete
{
    /// <summary>
    /// Null for host-side rows; ABP's tenant filter scopes queries by this value.
    /// </summary>
    public Guid? TenantId { get; set; }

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
    /// 增加金额
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal AddCapital { get; internal set; }

    /// <summary>
    /// 增加前金额
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal OldCapital { get; internal set; }

    /// <summary>
    /// 增加后金额
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal NewCapital { get; internal set; }

    /// <summary>
    /// 冻结金额
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal FrozenCapital { get; internal set; }

    /// <summary>
    /// 资金类型
    /// </summary>
    public CapitalType Type { get; internal set; }

    /// <summary>
    /// 变动类型
    /// </summary>
    public CapitalChanngeType ChanngeType { get; internal set; }

    /// <summary>
    /// 概述
    /// </summary>
    [MaxLength(500)]
    public string Synopsis { get; internal set; }

    /// <summary>
    /// 创建时间
    /// </summary>
    public DateTime CreateTime { get; internal set; }

    /// <summary>
    /// With ISoftDelete, ABP repositories set this flag instead of removing the row, and hide
    /// flagged rows from queries by default.
    /// </summary>
    public bool IsDeleted { get; set; }

    /// <summary>
    /// A parameterless constructor that Entity Framework Core can use to materialize rows without
    /// exposing it to other callers.
    /// </summary>
    protected UserCapitalAccounts()
    {
    }

    /// <summary>
    /// Copies every argument as given, so callers must pass consistent figures. For example, an old
    /// balance of 100.00 plus an added amount of 25.50 should give a new balance of 125.50.
    /// </summary>
    internal UserCapitalAccounts(
        Guid id,
        Guid siteId,
        string siteCode,
        Guid userId,
        decimal addCapital,
        decimal oldCapital,
        decimal newCapital,
        decimal frozenCapital,
        CapitalType type,
        CapitalChanngeType channgeType,
        string synopsis,
        DateTime createTime
    ) : base(id)
    {
        SiteId = siteId;
        SiteCode = siteCode;
        UserId = userId;
        AddCapital = addCapital;
        OldCapital = oldCapital;
        NewCapital = newCapital;
        FrozenCapital = frozenCapital;
        Type = type;
        ChanngeType = channgeType;
        Synopsis = synopsis;
        // The time comes from the caller rather than being read from the clock here.
        CreateTime = createTime;
    }
}
