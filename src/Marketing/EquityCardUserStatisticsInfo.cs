/*
 * Holds per-user, per-equity-card running totals for invitations and for the commission, bonus and
 * income earned from them, scoped to a site and a tenant. The entity has no Id of its own; GetKeys
 * supplies the user and card pair as its identity. Values are set through the public constructor.
 * After that, only code in the same assembly can change them, through the internal setters. Soft
 * deletion goes through IsDeleted.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.Marketing;

public class EquityCardUserStatisticsInfo : Entity, IMultiTenant, ISoftDelete
{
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
    /// 用户Id
    /// </summary>
    public Guid UserId { get; internal set; }
    
    /// <summary>
    /// 权益卡Id
    /// </summary>
    public Guid EquityCardId { get; internal set; }
    
    /// <summary>
    /// 已邀请的人数
    /// </summary>
    public int TotalInvitedCount { get; internal set; }
    
    /// <summary>
    /// 直接邀请获得的佣金
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal TotalDirectInvitedCommission { get; internal set; }

    /// <summary>
    /// 间接邀请获得的佣金
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal TotalIndirectInvitedCommission { get; internal set; }
    
    /// <summary>
    /// 累计获得的邀请奖金
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal TotalInvitedBonus { get; internal set; }
    
    /// <summary>
    /// 累计获得的等级奖励
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal TotalLevelBonus { get; internal set; }
    
    /// <summary>
    /// 总收益
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal TotalIncome { get; internal set; }
    
    
    
    /// <summary>
    /// Parameterless constructor for the ORM to materialize rows; it leaves every field at its
    /// default.
    /// </summary>
    protected EquityCardUserStatisticsInfo()
    {
    }
    
    public EquityCardUserStatisticsInfo(Guid siteId,
        string siteCode,
        Guid userId,
        Guid equityCardId, 
        int totalInvitedCount, 
        decimal totalDirectInvitedCommission, 
        decimal totalIndirectInvitedCommission, 
        decimal totalInvitedBonus,
        decimal totalLevelBonus,
        decimal totalIncome )
    {
        SiteId = siteId;
        SiteCode = siteCode;
        UserId = userId;
        EquityCardId = equityCardId;
        // Counts and amounts are stored as passed with no range check, so negative values are
        // accepted.
        TotalInvitedCount = totalInvitedCount;
        TotalDirectInvitedCommission = totalDirectInvitedCommission;
        TotalIndirectInvitedCommission = totalIndirectInvitedCommission;
        TotalInvitedBonus = totalInvitedBonus;
        TotalLevelBonus = totalLevelBonus;
        // TotalIncome is taken as given; the constructor does not add up the commission and bonus
        // arguments to produce it.
        TotalIncome = totalIncome;
    }
    
    
    

    /// <summary>
    /// 支持多租户
    /// </summary>
    public Guid? TenantId { get; set; }
    
    /// <summary>
    /// 是否删除
    /// </summary>
    public bool IsDeleted { get; set; }
    
    /// <summary>
    /// ABP reads this entity's identity from here rather than from an Id. The array lists UserId
    /// before EquityCardId, so code that takes keys by position sees that order.
    /// </summary>
    public override object[] GetKeys()
    {
        return new object[] { UserId, EquityCardId }; 
    }

    
    
    
}
