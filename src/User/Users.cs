using Volo.Abp.Identity;
using System;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.User;

/// <summary>
/// Shop user extending Identity user. Capital fields mirror those in UserExtends; keeping both in
/// step is up to the caller.
/// </summary>
public class Users : IdentityUser
{
    /// <summary>
    /// 省市区
    /// </summary>
    public virtual int ProvinceId { get; set; }

    public virtual int CityId { get; set; }
    public virtual int CountyId { get; set; }

    /// <summary>
    /// 医院Id
    /// </summary>
    public virtual Guid? HospitalId { get; set; }

    /// <summary>
    /// 等级
    /// </summary>
    public virtual Guid? LevelId { get; set; }

    /// <summary>
    /// 达到等级日期
    /// </summary>
    public virtual DateTime? AchieveLevelDate { get; set; }

    /// <summary>
    /// 头像
    /// </summary>
    public virtual string Avatar { get; set; }

    /// <summary>
    /// 积分
    /// </summary>
    public virtual float Points { get; set; }

    /// <summary>
    /// 成长值
    /// </summary>
    public virtual float GrowthValue { get; set; }

    /// <summary>
    /// 用户余额
    /// </summary>
    public virtual decimal Capital { get; set; } = 0;

    /// <summary>
    /// 用户不可提现余额
    /// </summary>
    public virtual decimal CapitalNonWithdrawal { get; set; } = 0;

    /// <summary>
    /// 分销等级
    /// </summary>
    public Guid? DistributionUserLevelId { get; set; }

    #region 无需自动加载的数据

    /// <summary>
    /// Site and WeChat fields are listed as not loaded automatically.
    /// </summary>
    public Guid SiteId { get; set; }
    public string SiteCode { get; set; }

    /// <summary>
    /// UnionId
    /// </summary>
    public virtual string UnionId { get; set; } = default!;

    /// <summary>
    /// 微信昵称
    /// </summary>
    public virtual string WeChatNickName { get; set; } = default!;

    #endregion
}
