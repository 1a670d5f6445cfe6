/*
 * Records one exchange of a user's points for money: the points spent, the amount received as
 * decimal(18,2), the rule used if there was one, and the time. The internal constructor stores all
 * values as given. The two public setters each replace one value, and only SetAmountReceived
 * enforces a rule.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.User;

/// <summary>
/// 用户积分兑换历史记录
/// </summary>
public class UserPointsExchangeHistory : Entity<Guid>, IMultiTenant, ISoftDelete
{
    /// <summary>
    /// Null for host-side rows; ABP's tenant filter scopes queries by this value.
    /// </summary>
    public Guid? TenantId { get; set; }
    public Guid UserId { get; internal set; }
    public int PointsUsed { get; internal set; }
    [Column(TypeName = "decimal(18,2)")]
    public decimal AmountReceived { get; internal set; }
    /// <summary>
    /// Nullable, so an exchange can be recorded without a rule reference.
    /// </summary>
    public Guid? ExchangeRuleId { get; internal set; }
    public DateTime CreationTime { get; internal set; }
    public bool IsDeleted { get; set; }

    /// <summary>
    /// A parameterless constructor for EF Core materialization that other callers cannot reach.
    /// </summary>
    protected UserPointsExchangeHistory()
    {
    }

    /// <summary>
    /// Nothing here is validated, so a negative amount passed to this constructor is stored.
    /// </summary>
    internal UserPointsExchangeHistory(
        Guid id,
        Guid userId,
        int pointsUsed,
        decimal amountReceived,
        Guid? exchangeRuleId,
        DateTime creationTime)
        : base(id)
    {
        UserId = userId;
        PointsUsed = pointsUsed;
        AmountReceived = amountReceived;
        ExchangeRuleId = exchangeRuleId;
        CreationTime = creationTime;
    }

    /// <summary>
    /// 设置消耗的积分
    /// </summary>
    public UserPointsExchangeHistory SetPointsUsed([Range(0, int.MaxValue)] int pointsUsed)
    {
        PointsUsed = pointsUsed;
        return this;
    }

    /// <summary>
    /// 设置获得的金额
    /// </summary>
    public UserPointsExchangeHistory SetAmountReceived(decimal amountReceived)
    {
        // Zero is allowed. For example, -0.01 throws UserFriendlyException, whose message ABP can
        // pass on to the end user, and AmountReceived keeps its old value, while 0.00 passes.
        if (amountReceived < 0)
        {
            throw new UserFriendlyException("兑换金额不能小于0");
        }
        AmountReceived = amountReceived;
        return this;
    }
}
