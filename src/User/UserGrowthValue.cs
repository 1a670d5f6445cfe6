using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.User;

/// <summary>
/// 用户成长值记录流水
/// </summary>
public class UserGrowthValue : Entity<Guid>, IMultiTenant, ISoftDelete
{
    public Guid? TenantId { get; set; }
    /// <summary>
    /// 用户ID
    /// </summary>
    public Guid UserId { get; set; }
    /// <summary>
    /// 站点ID
    /// </summary>
    public Guid SiteId { get; set; }
    /// <summary>
    /// 站点编码
    /// </summary>
    public string SiteCode { get; set; }
    /// <summary>
    /// 增加的成长值
    /// </summary>
    public float AddGrowthValue { get; set; }
    /// <summary>
    /// 增加前的成长值
    /// </summary>
    public float OldGrowthValue { get; set; }
    /// <summary>
    /// 增加后的成长值
    /// </summary>
    public float NewGrowthValue { get; set; }
    /// <summary>
    /// 增加成长值的概述
    /// </summary>
    public string Synopsis { get; set; }
    /// <summary>
    /// 创建时间
    /// </summary>
    public DateTime CreateTime { get; set; }
    /// <summary>
    /// 是否删除
    /// </summary>
    public bool IsDeleted { get; set; }

}
