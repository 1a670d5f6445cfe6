/*
 * Defines a membership level of a site: its name and synopsis, the growth-value range it covers, a
 * default flag, the card icon, colour and image, a JSON rights configuration and a sort order. The
 * internal constructor sets the business fields and leaves TenantId null and IsDeleted false. The
 * public constructor also takes TenantId and IsDeleted, so a stored level can be rebuilt in full.
 * SetName is the only method that validates; neither constructor checks the name or the growth
 * range.
 */
using System;
using JetBrains.Annotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.User;

/// <summary>
/// 商城用户等级
/// </summary>
public class UserLevels : Entity<Guid>, IMultiTenant, ISoftDelete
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
    /// 站点标识
    /// </summary>
    public string SiteCode { get; internal set; }

    /// <summary>
    /// 等级名称
    /// </summary>
    public string Name { get; internal set; }

    /// <summary>
    /// 等级简述
    /// </summary>
    public string Synopsis { get; internal set; }

    /// <summary>
    /// 等级需要的最小成长值
    /// </summary>
    public float MinGrowthValue { get; internal set; }

    /// <summary>
    /// 等级需要的最大成长值,-1则为不限制
    /// </summary>
    public float MaxGrowthValue { get; internal set; }

    /// <summary>
    /// 是否为默认等级,新创建的用户是没有等级的需要有个默认等级
    /// </summary>
    public bool IsDefault { get; internal set; }

    /// <summary>
    /// ico
    /// </summary>
    public string ICO { get; internal set; }

    /// <summary>
    /// 卡牌背景色
    /// </summary>
    public string CardBackGroundColor { get; internal set; }

    /// <summary>
    /// 卡牌背景图片
    /// </summary>
    public string CardBackGroundImage { get; internal set; }

    /// <summary>
    /// 权益数据的json数据
    /// </summary>
    public string RightsConfig { get; internal set; }

    /// <summary>
    /// 排序
    /// </summary>
    public int Sort { get; internal set; }

    /// <summary>
    /// With ISoftDelete, ABP flags rows as deleted instead of removing them and hides them from
    /// default queries.
    /// </summary>
    public bool IsDeleted { get; set; }

    internal void SetName(string name)
    {
        // Check.NotNullOrWhiteSpace returns the argument when it is valid. It throws
        // ArgumentException for a null, empty or all-whitespace name, and Name then keeps its old
        // value.
        Name = Check.NotNullOrWhiteSpace(name, nameof(name));
    }

    /// <summary>
    /// TenantId and IsDeleted are not parameters, so they keep their defaults unless set
    /// afterwards.
    /// </summary>
    internal UserLevels(
        Guid id,
        Guid siteId,
        string siteCode,
        string name,
        string synopsis,
        float minGrowthValue,
        float maxGrowthValue,
        bool isDefault,
        string ico,
        string cardBackGroundColor,
        string cardBackGroundImage,
        string rightsConfig,
        int sort
    )
        : base(id)
    {
        SiteId = siteId;
        SiteCode = siteCode;
        Name = name;
        Synopsis = synopsis;
        // The growth bounds are floats, so fractional values such as 0.5 are kept, but only with
        // float precision.
        MinGrowthValue = minGrowthValue;
        MaxGrowthValue = maxGrowthValue;
        // The flag is not compared with other levels of the site; keeping a single default level
        // is up to callers.
        IsDefault = isDefault;
        ICO = ico;
        CardBackGroundColor = cardBackGroundColor;
        CardBackGroundImage = cardBackGroundImage;
        RightsConfig = rightsConfig;
        Sort = sort;
    }

    /// <summary>
    /// A parameterless constructor for EF Core materialization that other callers cannot reach.
    /// </summary>
    protected UserLevels()
    {
    }
    
    /// <summary>
    /// application date 返回的时候需要使用
    /// </summary>
    public UserLevels(
        Guid id,
        Guid? tenantId,
        Guid siteId,
        string siteCode,
        string name,
        string synopsis,
        float minGrowthValue,
        float maxGrowthValue,
        bool isDefault,
        string iCO,
        string cardBackGroundColor,
        string cardBackGroundImage,
        string rightsConfig,
        int sort,
        bool isDeleted
    ) : base(id)
    {
        // Unlike the internal constructor, this one takes TenantId and IsDeleted from the caller,
        // so a soft-deleted level keeps its flag when rebuilt.
        TenantId = tenantId;
        SiteId = siteId;
        SiteCode = siteCode;
        Name = name;
        Synopsis = synopsis;
        MinGrowthValue = minGrowthValue;
        MaxGrowthValue = maxGrowthValue;
        IsDefault = isDefault;
        ICO = iCO;
        CardBackGroundColor = cardBackGroundColor;
        CardBackGroundImage = cardBackGroundImage;
        RightsConfig = rightsConfig;
        Sort = sort;
        IsDeleted = isDeleted;
    }
        
    
}
