using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.User;

/// <summary>
/// 用户权益
/// </summary>
public class UserRights : Entity<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }
    /// <summary>
    /// 用户ID
    /// </summary>
    public Guid UserId { get; set; }
    /// <summary>
    /// 组ID
    /// </summary>
    public Guid RightsGroupId { get; set; }
    /// <summary>
    /// 权益ID
    /// </summary>
    public Guid RightsId { get; set; }
    /// <summary>
    /// 等级ID
    /// </summary>
    public Guid UserLevelId { get; set; }
    /// <summary>
    /// 生效日期
    /// </summary>
    public DateTime EffectiveFrom { get; set; }
    /// <summary>
    /// 失效日期
    /// </summary>
    public DateTime? EffectiveTo { get; set; }
}
