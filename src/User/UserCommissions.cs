/*
 * Holds a user's commission totals on one site: the total, the withdrawn amount, withdrawals
 * pending audit and amounts pending settlement. The internal constructor sets all figures at once.
 * Each of the four public Set methods replaces one amount after ABP's Check.Range rejects
 * negatives, then returns the same instance so calls can be chained. None of these methods touches
 * LastUpdateTime.
 */
using System;
using JetBrains.Annotations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.User;

/// <summary>
/// 商城会员佣金
/// </summary>
public class UserCommissions : Entity<Guid>, ISoftDelete, IMultiTenant
{
    /// <summary>
    /// Null for host-side rows; ABP's tenant filter scopes queries by this value.
    /// </summary>
    public Guid? TenantId { get; set; }

    /// <summary>
    /// 站点ID
    /// </summary>
    public Guid SiteId { get; set; }

    /// <summary>
    /// 站点编码
    /// </summary>
    [MaxLength(50)]
    public string SiteCode { get; set; }

    /// <summary>
    /// 用户ID
    /// </summary>
    public Guid UserId { get; internal set; }

    /// <summary>
    /// decimal(18,2) allows 16 integer digits and 2 fractional digits; the same mapping is used for
    /// the three amounts below.
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal Total { get; internal set; } = 0;

    [Column(TypeName = "decimal(18,2)")]
    public decimal Withdraw { get; internal set; } = 0;

    [Column(TypeName = "decimal(18,2)")]
    public decimal PendingAuditingWithdraw { get; internal set; } = 0;

    [Column(TypeName = "decimal(18,2)")]
    public decimal PendingSettlement { get; internal set; } = 0;

    public DateTime? LastUpdateTime { get; internal set; }

    /// <summary>
    /// The initializer runs in both constructors, so the internal constructor, which takes no
    /// creation time, stamps the local clock. Rows loaded by EF Core then have this value replaced
    /// with the stored one.
    /// </summary>
    public DateTime CreateTime { get; internal set; } = DateTime.Now;

    public bool IsDeleted { get; set; }

    /// <summary>
    /// A parameterless constructor for EF Core materialization that other callers cannot reach.
    /// </summary>
    protected UserCommissions()
    {
    }
    
    /// <summary>
    /// Stores each amount as given, with no range check, unlike the Set methods below.
    /// </summary>
    internal UserCommissions(
        Guid id,
        Guid siteId,
        string siteCode,
        Guid userId,
        decimal total,
        decimal withdraw,
        decimal pendingAuditingWithdraw,
        decimal pendingSettlement,
        DateTime? lastUpdateTime
    ) : base(id)
    {
        SiteId = siteId;
        SiteCode = siteCode;
        UserId = userId;
        Total = total;
        Withdraw = withdraw;
        PendingAuditingWithdraw = pendingAuditingWithdraw;
        PendingSettlement = pendingSettlement;
        LastUpdateTime = lastUpdateTime;
    }
    
    
    public UserCommissions SetTotal(
        decimal total
    )
    {
        // Check.Range throws ArgumentException outside 0 to decimal.MaxValue. For example, -0.01
        // is rejected and Total keeps its old value, while 0 is accepted.
        Check.Range(total, nameof(total), decimal.Zero, decimal.MaxValue);
        Total = total;
        // Returning this allows chaining, for example SetTotal(10).SetWithdraw(2).
        return this;
    }

    public UserCommissions SetWithdraw(
        decimal withdraw
    )
    {
        // The same non-negative rule as SetTotal, applied to the withdrawn amount.
        Check.Range(withdraw, nameof(withdraw), decimal.Zero, decimal.MaxValue);
        Withdraw = withdraw;
        return this;
    }

    public UserCommissions SetPendingAuditingWithdraw(
        decimal pendingAuditingWithdraw
    )
    {
        // The same non-negative rule, applied to the amount pending audit.
        Check.Range(pendingAuditingWithdraw, nameof(pendingAuditingWithdraw), decimal.Zero, decimal.MaxValue);
        PendingAuditingWithdraw = pendingAuditingWithdraw;
        return this;
    }

    public UserCommissions SetPendingSettlement(
        decimal pendingSettlement
    )
    {
        // The same non-negative rule, applied to the amount pending settlement.
        Check.Range(pendingSettlement, nameof(pendingSettlement), decimal.Zero, decimal.MaxValue);
        PendingSettlement = pendingSettlement;
        return this;
    }
}
