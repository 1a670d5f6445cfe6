using System;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.User;

/// <summary>
/// 用户等级权益组
/// </summary>
public class UserLevelRightGroups : ISoftDelete, IMultiTenant
{
    public Guid? TenantId { get; set; }
    /// <summary>
    /// 等级ID
    /// </summary>
    public Guid LevelId { get; set; }
    /// <summary>
    /// 权益组ID
    /// </summary>
    public Guid RightsGroupId { get; set; }
    /// <summary>
    /// 状态
    /// </summary>
    public Status Status { get; set; }
    public bool IsDeleted { get; set; }
}
