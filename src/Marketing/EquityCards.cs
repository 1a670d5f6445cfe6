using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Common.Enum;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;
using Status = QuaviNia.XTime.Enum.Status;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 权益卡主表
/// </summary>
public class EquityCards : AggregateRoot<Guid>, ISoftDelete, IMultiTenant
{
    /// <summary>
    /// 支持多租户
    /// </summary>
    public Guid? TenantId { get; set; }

    /// <summary>
    /// 站点Id
    /// </summary>
    public Guid SiteId { get; internal set; }

    /// <summary>
    /// 站点Code
    /// </summary>
    public string SiteCode { get; internal set; }

    /// <summary>
    /// 权益卡名称
    /// </summary>
    [MaxLength(200)]
    public string Name { get; internal set; }
    
    /// <summary>
    /// 权益卡编码
    /// </summary>
    public string Code { get; internal set; }
    
    /// <summary>
    /// 权益卡简介
    /// </summary>
    [MaxLength(500)]
    public string Synopsis { get; internal set; }
    
    /// <summary>
    /// 权益卡背景类型
    /// </summary>
    public BackGroundType BackGroundType { get; internal set; }
    
    /// <summary>
    /// 权益卡背景颜色
    /// </summary>
    public string BackGroundColor { get; internal set; }
    
    /// <summary>
    /// 权益卡背景图片
    /// </summary>
    public string BackGroundImage { get; internal set; }
    
    
    /// <summary>
    /// 权益卡有效期类型(ValidityType)
    /// </summary>
    public ValidityType ValidityType { get; internal set; }
    
    
    /// <summary>
    /// Validity 的单位 年，月，周，天  ValidityType 为固定天数 相对天数的时候存入此字段
    /// </summary>
    public TimeUnit TimeUnit { get; internal set; }
    
    
    

    /// <summary>
    /// 权益卡有效期能力
    /// </summary>
    public int ValidityCount { get; internal set; }

    /// <summary>
    /// 权益卡有效期开始时间
    /// </summary>
    public DateTime ValidityStartTime { get; internal set; }

    /// <summary>
    /// 权益卡有效期结束时间
    /// </summary>
    public DateTime ValidityEndTime { get; internal set; }
    
    /// <summary>
    /// 权益卡服务热线
    /// </summary>
    public string ServiceMobile { get; internal set; }
    
    
    /// <summary>
    /// 权益卡D额外配置项目
    /// 所有信息均以json的方法存入字段
    ///  提示 为开通权益添加提示
    ///  级别 为此权益卡的等级级别 相同的情况下可以升级  绑定权益卡金额
    /// 
    /// </summary>
    public string Config { get; internal set; }
    
    /// <summary>
    /// 是否可以送朋友
    /// </summary>
    public bool IsCanShared { get; internal set; }
    
    /// <summary>
    /// 权益卡协议
    /// </summary>
    public string Agreement { get; internal set; }

    /// <summary>
    /// 权益卡状态（Enable[启用]，Disable[不启用]，NoReceive[待接收]，NoVerify[待审核]）
    /// </summary>
    public Status Status { get; internal set; }
    
    /// <summary>
    /// 库存(-1为不限)
    /// </summary>
    public int Stock { get; internal set; }
    
    /// <summary>
    /// 获取方式  0免费或积分兑换  1-付费
    /// </summary>
    public EquityCardGetType GetType { get; internal set; }
    
    /// <summary>
    /// 购买价格
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal Price { get; internal set; }
    
    
    /// <summary>
    /// 累计消费次数
    /// </summary>
    public int TotalPayCount { get; internal set; }

    /// <summary>
    /// 累计消费金额
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal TotalPayMoney { get; internal set; }
    
    /// <summary>
    /// 累计消费兑换积分
    /// </summary>
    public int TotalPoints { get; internal set; }
    
    /// <summary>
    /// 限购数量
    /// </summary>
    public int LimitCount { get; set; }
    
    /// <summary>
    /// 外部链接
    /// </summary>
    public string TargetUrl { get; private set; }
    
    
    /// <summary>
    /// 排序
    /// </summary>
    public int Sort { get; internal set; }
    
    /// <summary>
    /// ICO小图标
    /// </summary>
    public string ICO { get; private set; }
    
    /// <summary>
    /// 是否删除
    /// </summary>
    public bool IsDeleted { get; set; }

    /// <summary>
    /// 是否开启分销
    /// </summary>
    public bool IsDistribution { get; internal set; } = false;
    
    
    /// <summary>
    /// Parameterless constructor for Entity Framework Core materialization only; it runs no
    /// validation, so rows loaded from the database keep whatever values they hold.
    /// </summary>
    protected EquityCards()
    {
    }




    /// <summary>
    /// Construction goes through the same setters as later edits, so name and code must be
    /// non-empty and each enum must be a defined value or an exception is thrown before the card
    /// exists.
    /// </summary>
    internal EquityCards(Guid id,
        Guid siteId,
        string siteCode,
        string name,
        string code,
        string synopsis,
        string backGroundColor,
        string backGroundImage,
        BackGroundType backGroundType,
        ValidityType validityType , 
        
        TimeUnit timeUnit,
        int validityCount,
        DateTime validityStartTime,
        DateTime validityEndTime,
        string serviceMobile,
        string config,
        bool isCanShared,
        string agreement,
        Status status,
        int stock,
        EquityCardGetType getType,
        decimal price,
        int totalPayCount,
        decimal totalPayMoney,
        int totalPoints,
        int limitCount,
        string targetUrl,
        bool isDistribution,
        int sort,
        string ico   ) : base(id)
    {
        SiteId = siteId;
        SiteCode = siteCode;
        SetName(name);
        SetCode(code);
        Synopsis = synopsis;
        SetBackGround(backGroundType,backGroundColor,backGroundImage);
        // Validity is applied as a unit because SetValidityType resets the start, end and count
        // fields; setting them separately beforehand would be overwritten.
        SetValidityType(validityType, timeUnit, validityCount, validityStartTime, validityEndTime);
        ServiceMobile = serviceMobile;
        Config = config;
        IsCanShared = isCanShared;
        Agreement = agreement;
        SetStatus(status);
        // Stock is stored as given; -1 means unlimited, so callers must not treat a negative stock
        // as sold out.
        Stock = stock;
        // Price and the accumulation thresholds are passed through SetGetType, which zeroes
        // whichever of them do not apply to the chosen get type, so the values passed here may not
        // all be kept.
        SetGetType(getType,price,totalPayCount,totalPayMoney,totalPoints);
        LimitCount = limitCount;
        TargetUrl = targetUrl;
        IsDistribution = isDistribution;
        Sort = sort;
        ICO = ico;
    }

    /// <summary>
    /// 设置卡片的限购数量
    /// </summary>
    /// <param name="limitCount"></param>
    /// <returns></returns>
    public EquityCards SetLimitCount(int limitCount)
    {
        this.LimitCount = limitCount;
        return this;
    }

    /// <summary>
    /// 设置背景信息
    /// </summary>
    /// <param name="backGroundType">背景类型</param>
    /// <param name="backGroundColor">背景色</param>
    /// <param name="backGroundImage">背景图片</param>
    /// <returns></returns>
    public EquityCards SetBackGround(BackGroundType backGroundType, string backGroundColor, string backGroundImage)
    {
        //检查参数存在
        bool isExist = System.Enum.IsDefined(typeof(BackGroundType), backGroundType);
        if (!isExist)
        {
            throw new ArgumentException("backGroundType is not correct!");
        }
        
        // Only the field matching the chosen type is kept and the other is blanked, so a card
        // never carries both a colour and an image. Any defined value outside Color and Image
        // leaves all three fields unchanged.
        switch (backGroundType)
        {
            case BackGroundType.Color:
                this.BackGroundType = BackGroundType.Color;
                this.BackGroundColor = backGroundColor;
                this.BackGroundImage = "";
                break;
            case BackGroundType.Image:
                this.BackGroundType = BackGroundType.Image;
                this.BackGroundImage = backGroundImage;
                this.BackGroundColor = "";
                break;
        }

        return this;
    }
    

    /// <summary>
    /// 设置权益卡编码
    /// </summary>
    /// <param name="code">编码</param>
    /// <returns>返回设置后的权益卡实体</returns>
    internal EquityCards SetCode(string code)
    {
        Code = Check.NotNullOrEmpty(code, nameof(code));
        return this;
    }

    /// <summary>
    /// 设置权益卡名称
    /// </summary>
    /// <param name="name">权益卡名称</param>
    /// <returns>返回设置后的权益卡实体</returns>
    public EquityCards SetName(string name)
    {
        Name = Check.NotNullOrEmpty(name, nameof(name));
        return this;
    }

    /// <summary>
    /// 设置权益卡状态
    /// </summary>
    /// <param name="status">状态</param>
    /// <returns>返回设置后的权益卡实体</returns>
    public EquityCards SetStatus(Status status)
    {
        //检查参数存在
        bool isExist = System.Enum.IsDefined(typeof(Status), status);
        if (!isExist)
        {
            throw new ArgumentException("Status is not correct!");
        }
        Status = status;
        return this;
    }

    /// <summary>
    /// 设置简介
    /// </summary>
    /// <param name="synopsis"></param>
    /// <returns></returns>
    public EquityCards SetSynopsis(string synopsis)
    {
        this.Synopsis = synopsis;
        return this;
    }
    
    /// <summary>
    /// 设置背景颜色
    /// </summary>
    /// <param name="backGroundColor"></param>
    /// <returns></returns>
    public EquityCards SetBackGroundColor(string backGroundColor)
    {
        this.BackGroundColor = backGroundColor;
        return this;
    }
    
    /// <summary>
    /// 设置背景图片
    /// </summary>
    /// <param name="backGroundImage"></param>
    /// <returns></returns>
    public EquityCards SetBackGroundImage(string backGroundImage)
    {
        this.BackGroundImage = backGroundImage;
        return this;
    }
    

    /// <summary>
    /// 设置服务热线
    /// </summary>
    /// <param name="serviceMobile"></param>
    /// <returns></returns>
    public EquityCards SetServiceMobile(string serviceMobile)
    {
        this.ServiceMobile = serviceMobile;
        return this;
    }
    

    /// <summary>
    /// 设置额外配置项目
    /// </summary>
    /// <param name="config"></param>
    /// <returns></returns>
    public EquityCards SetConfig(string config)
    {
        try
        {
            // A null or empty config is ignored and the previous value is kept, so this setter
            // cannot clear Config.
            if (!config.IsNullOrEmpty())
            {
                this.Config = config;
            }
        }catch(Exception)
        {
            throw new ArgumentException("Config 格式不正确!");
        }
        

        return this;
    }


    /// <summary>
    /// 设置是否可送朋友
    /// </summary>
    /// <param name="isCanShared"></param>
    /// <returns></returns>
    public EquityCards SetIsCanShared(bool isCanShared)
    {
        this.IsCanShared = isCanShared;
        return this;
    }


    /// <summary>
    /// 设置权益卡协议
    /// </summary>
    /// <param name="agreement"></param>
    /// <returns></returns>
    public EquityCards SetAgreement(string agreement)
    {
        this.Agreement = agreement;
        return this;
    }

    /// <summary>
    /// 设置库存
    /// </summary>
    /// <param name="stock"></param>
    /// <returns></returns>
    public EquityCards SetStock(int stock)
    {
        this.Stock = stock;
        return this;
    }
    
    
    
    /// <summary>
    /// 设置权益卡开通方式和相关信息
    /// </summary>
    /// <param name="getType"></param>
    /// <param name="price"></param>
    /// <param name="totalPayCount"></param>
    /// <param name="totalPayMoney"></param>
    /// <param name="totalPoints"></param>
    /// <returns></returns>
    public EquityCards SetGetType(EquityCardGetType getType,decimal price,int totalPayCount,decimal totalPayMoney,int totalPoints)
    {
        //检查参数合法性
        bool isExist = System.Enum.IsDefined(typeof(EquityCardGetType), getType);
        if (!isExist)
        {
            throw new ArgumentException("EquityCardGetType is not correct!");
        }

        // The type is stored before the switch so that the amount fields below always match it.
        GetType = getType;

        switch (getType)
        {
            // A paid card keeps only its price; the accumulated spend thresholds are reset to 0.
            case EquityCardGetType.Payment:
                SetPrice(price);
                SetTotalPayCount(0);
                SetTotalPayMoney(0);
                SetTotalPoints(0);
                break;
            // An accumulation card is free to buy, so price becomes 0 and only the count, money
            // and points thresholds are kept.
            case EquityCardGetType.Accumulate:
                SetPrice(0);
                SetTotalPayCount(totalPayCount);
                SetTotalPayMoney(totalPayMoney);
                SetTotalPoints(totalPoints);
                break;
            // Free and any other defined value end with all amounts at 0.
            case EquityCardGetType.Free:
            default:
                SetPrice(0);
                SetTotalPayCount(0);
                SetTotalPayMoney(0);
                SetTotalPoints(0);
                break;
        }

        return this;
    }
    
    /// <summary>
    /// 设置购买价格
    /// </summary>
    /// <param name="price"></param>
    /// <returns></returns>
    public EquityCards SetPrice(decimal price)
    {
        Price = price;
        return this;
    }
    
    /// <summary>
    /// 设置累计消费次数
    /// </summary>
    /// <param name="totalPayCount"></param>
    /// <returns></returns>
    public EquityCards SetTotalPayCount(int totalPayCount)
    {
        TotalPayCount = totalPayCount;
        return this;
    }
    
    /// <summary>
    /// 设置累计消费金额
    /// </summary>
    /// <param name="totalPayMoney"></param>
    /// <returns></returns>
    public EquityCards SetTotalPayMoney(decimal totalPayMoney)
    {
        TotalPayMoney = totalPayMoney;
        return this;
    }
    
    /// <summary>
    /// 设置累计消费兑换积分
    /// </summary>
    /// <param name="totalPoints"></param>
    /// <returns></returns>
    internal EquityCards SetTotalPoints(int totalPoints)
    {
        TotalPoints = totalPoints;
        return this;
    }
    
    /// <summary>
    /// 设置外部链接
    /// </summary>
    /// <param name="targetUrl"></param>
    /// <returns></returns>
    public EquityCards SetTargetUrl(string targetUrl)
    {
        TargetUrl = targetUrl;
        return this;
    }
    

    /// <summary>
    /// 设置ICO小图标
    /// </summary>
    /// <param name="ico"></param>
    /// <returns></returns>
    public EquityCards SetICO(string ico)
    {
        ICO = ico;
        return this;
    }
    
    

    /// <summary>
    /// 设置权益卡有效期能力
    /// </summary>
    /// <param name="validityCount">权益卡有效期能力</param>
    /// <returns>返回设置后的权益卡实体</returns>
    internal EquityCards SetValidityCount(int validityCount)
    {
        ValidityCount = validityCount;
        return this;
    }

    /// <summary>
    /// 设置权益卡有效期开始时间
    /// </summary>
    /// <param name="validityStartTime">权益卡有效期开始时间</param>
    /// <returns>返回设置后的权益卡实体</returns>
    internal EquityCards SetValidityStartTime(DateTime validityStartTime)
    {
        ValidityStartTime = validityStartTime;
        return this;
    }

    /// <summary>
    /// 设置权益卡有效期结束时间
    /// </summary>
    /// <param name="validityEndTime">权益卡有效期结束时间</param>
    /// <returns>返回设置后的权益卡实体</returns>
    internal EquityCards SetValidityEndTime(DateTime validityEndTime)
    {
        ValidityEndTime = validityEndTime;
        return this;
    }
    
    
    /// <summary>
    /// 设置时间单位
    /// </summary>
    /// <param name="timeUnit"></param>
    /// <returns></returns>
    internal EquityCards SetTimeUnit(TimeUnit timeUnit)
    {
        //检查参数存在
        bool isExist = System.Enum.IsDefined(typeof(TimeUnit), timeUnit);
        if (!isExist)
        {
            // The message names ValidityType although this check is on the time unit.
            throw new ArgumentException("ValidityType is not correct!");
        }
        TimeUnit = timeUnit;
        return this;
    }



    /// <summary>
    /// 设置权益卡有效期
    /// </summary>
    /// <param name="validityType">权益卡有效期类型</param>
    ///  FixedRange : 固定时间内，是这个固定时间内
    ///  FixedDay : ValidityDay 固定天数有效  
    ///  ForeverRange 永久有效
    ///  Relative : 相对时间，相对于领取时的时间 
    /// <param name="timeUnit">有效期时间单位</param>
    /// <param name="validityCount">权益卡有效期能力</param>
    /// <param name="validityStartTime">权益卡有效期开始时间</param>
    /// <param name="validityEndTime">权益卡有效期结束时间</param>
    /// <returns>返回设置后的权益卡实体</returns>
    public EquityCards SetValidityType(ValidityType validityType, TimeUnit timeUnit, int validityCount,DateTime validityStartTime, DateTime validityEndTime)
    {
        //检查参数存在
        bool isExist = System.Enum.IsDefined(typeof(ValidityType), validityType);
        if (!isExist)
        {
            throw new ArgumentException("ValidityType is not correct!");
        }
        // Start, end and count are reset first so that values from a previous validity type never
        // remain. For example, switching from FixedRange to Relative leaves both dates at
        // DateTime.MinValue.
        ValidityType = validityType;
        SetTimeUnit(timeUnit);
        SetValidityStartTime(DateTime.MinValue);
        SetValidityEndTime(DateTime.MinValue);
        SetValidityCount(validityCount);
        
        // Permanent validity is stored as 1000 years, replacing whatever unit and count were
        // passed in.
        if (validityType.Equals(ValidityType.ForeverRange))
        {
            SetTimeUnit(TimeUnit.Year);
            SetValidityCount(1000);
            return this;
        }
        
        // A fixed range uses only the two dates, and the count is forced to 0. The order of start
        // and end is not checked.
        if (validityType.Equals(ValidityType.FixedRange))
        {
            SetValidityStartTime(validityStartTime);
            SetValidityEndTime(validityEndTime);
            SetValidityCount(0);
            return this;
        }

        // FixedDay and Relative keep the passed unit and count, with both dates left at
        // DateTime.MinValue.
        return this;
    }

    /// <summary>
    /// 设置是否开启分销
    /// </summary>
    /// <param name="isDistribution">是否开启分销</param>
    /// <returns></returns>
    public EquityCards SetIsDistribution(bool isDistribution)
    {
        IsDistribution = isDistribution;
        return this;
    }

    /// <summary>
    /// 设置排序
    /// </summary>
    /// <param name="sort">排序</param>
    /// <returns></returns>
    public EquityCards SetSort(int sort)
    {
        Sort = sort;
        return this;
    }
}
