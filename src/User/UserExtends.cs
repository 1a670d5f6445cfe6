/*
 * Keeps extra per-user shop data: a spendable balance and a non-withdrawable balance, both
 * decimal(18,2), plus WeChat identifiers, nickname and avatar. It has no Id of its own; GetKeys
 * makes UserId its identity. The internal constructor sets everything at once. The public Set
 * methods each replace one value and return the instance for chaining, and only the two balance
 * setters validate, rejecting negatives through Check.Range.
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
/// 商城会员附属信息
/// </summary>
public class UserExtends : Entity, IMultiTenant
{
    /// <summary>
    /// Null for host-side rows; ABP's tenant filter scopes queries by this value.
    /// </summary>
    public Guid? TenantId { get; set; }

    /// <summary>
    /// 用户Id
    /// </summary>
    public Guid UserId { get; internal set; }
    
    /// <summary>
    /// 用户余额
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal Capital { get; internal set; } = 0;
    
    /// <summary>
    /// 用户不可提现余额
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal CapitalNonWithdrawal { get; internal set; } = 0;

    /// <summary>
    /// unionid
    /// </summary>
    [MaxLength(200)]
    public string UnionId { get; internal set; }
    
    /// <summary>
    /// 微信昵称
    /// </summary>
    [MaxLength(200)]
    public string WeChatNickName { get; internal set; }
    
    /// <summary>
    /// 微信头像
    /// </summary>
    [MaxLength(500)]
    public string Avatar { get; internal set; }

    /// <summary>
    /// ABP uses this one-element array as the entity's identity, so equality between UserExtends
    /// instances depends only on UserId.
    /// </summary>
    public override object[] GetKeys()
    {
        return new object[] { UserId };
    }

    /// <summary>
    /// A parameterless constructor for EF Core materialization that other callers cannot reach.
    /// </summary>
    protected UserExtends()
    {
    }

    /// <summary>
    /// Copies all values without checks, so a negative balance passed here is stored even though
    /// the Set methods would reject it.
    /// </summary>
    internal UserExtends(
        Guid userId,
        decimal capital,
        decimal capitalNonWithdrawal,
        string unionId,
        string weChatNickName,
        string avatar
    )
    {
        UserId = userId;
        Capital = capital;
        CapitalNonWithdrawal = capitalNonWithdrawal;
        UnionId = unionId;
        WeChatNickName = weChatNickName;
        Avatar = avatar;
    }
    
    /// <summary>
    /// Because GetKeys returns UserId, calling this changes what ABP treats as the entity's
    /// identity.
    /// </summary>
    public UserExtends SetUserId(
        Guid userId
    )
    {
        UserId = userId;
        return this;
    }

    public UserExtends SetCapital(
        decimal capital
    )
    {
        // For example, 0 and 12.50 pass, while -1 throws ArgumentException and leaves Capital
        // unchanged.
        Check.Range(capital, nameof(capital), decimal.Zero, decimal.MaxValue);
        Capital = capital;
        return this;
    }

    public UserExtends SetCapitalNonWithdrawal(
        decimal capitalNonWithdrawal
    )
    {
        // The same non-negative rule as SetCapital, applied to the non-withdrawable balance.
        Check.Range(capitalNonWithdrawal, nameof(capitalNonWithdrawal), decimal.Zero, decimal.MaxValue);
        CapitalNonWithdrawal = capitalNonWithdrawal;
        return this;
    }

    public UserExtends SetUnionId(
        string unionId
    )
    {
        // No null or length check happens here; this also holds for the nickname and avatar
        // setters below.
        UnionId = unionId;
        return this;
    }

    public UserExtends SetWeChatNickName(
        string weChatNickName
    )
    {
        WeChatNickName = weChatNickName;
        return this;
    }

    public UserExtends SetAvatar(
        string avatar
    )
    {
        Avatar = avatar;
        return this;
    }
}
