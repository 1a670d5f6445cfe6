using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.User;

/// <summary>
/// 用户成长值任务
/// </summary>
public class UserGrowthValueTask : Entity<Guid>, IMultiTenant, ISoftDelete
{
    public Guid? TenantId { get; set; }
    /// <summary>
    /// 用户Id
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
    /// 成长值任务类型
    /// </summary>
    public GrowthValueTaskType Type { get; set; }
    /// <summary>
    /// 名称
    /// </summary>
    public string Name { get; set; }
    /// <summary>
    /// 完成任务后增加的成长值
    /// </summary>
    public float AddGrowthValue { get; set; }
    /// <summary>
    /// 是否插件
    /// </summary>
    public bool IsPlugin { get; set; }
    /// <summary>
    /// 任务配置
    /// </summary>
    public string Config { get; set; }
    /// <summary>
    /// 概述
    /// </summary>
    public string Synopsis { get; set; }
    /// <summary>
    /// 排序
    /// </summary>
    public int Sort { get; set; }
    /// <summary>
    /// 是否删除
    /// </summary>
    public bool IsDeleted { get; set; }
}
