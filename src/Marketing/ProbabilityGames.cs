/*
 * Defines a probability game for a site. It holds the name, code, game type, points cost per play,
 * texts, start and end dates, join rules and limits, a per-person win limit, running totals, a
 * configuration string, rules, share texts, an image, a sort order and a status. Because it is an
 * audited aggregate root that implements ISoftDelete, ABP fills the audit fields, turns deletes
 * into IsDeleted = true and hides those rows. The constructor and all business setters are
 * internal, so creating a game or changing its counters happens only within this assembly. Indexes
 * cover tenant and site code.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Transactions;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;
using Status = QuaviNia.XTime.Enum.Status;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 概率游戏
    /// </summary>
    [Index(nameof(TenantId))]
    [Index(nameof(SiteCode))]
    public class ProbabilityGames : AuditedAggregateRoot< Guid>, IMultiTenant, ISoftDelete
    {
        public Guid? TenantId { get; set; }

        public Guid SiteId { get; internal set; }
        /// <summary>
        /// 站点code(funnel微站：系统id)
        /// </summary>
        [MaxLength(50)]
        public string SiteCode { get; internal set; }

        /// <summary>
        /// 活动名称
        /// </summary>
        [MaxLength(200)]
        public string Name { get; internal set; }

        /// <summary>
        /// 活动编码 用于区分数据保存在哪个表
        /// </summary>
        [MaxLength(50)]
        public string Code { get; internal set; }

        /// <summary>
        /// 游戏类型 抽奖/夹娃娃
        /// </summary>
        public ProbabilityGameType Type { get; internal set; }

        /// <summary>
        /// 消耗会员积分
        /// </summary>
        [Range(0, int.MaxValue)]
        public int DeductionPointCount { get; internal set; }

        /// <summary>
        /// 简介
        /// </summary>
        [MaxLength(500)]
        public string Synopsis { get; internal set; }

        /// <summary>
        /// 描述
        /// </summary>
        [MaxLength(500)]
        public string Description { get; internal set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartDate { get; internal set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndDate { get; internal set; }

        /// <summary>
        /// 参与方式
        /// </summary>
        public ProbabilityGamesJoinType JoinType { get; internal set; }

        /// <summary>
        /// 练级抽奖会员等级
        /// </summary>
        [Range(0, int.MaxValue)]
        public int JoinTypeLimitCount { get; internal set; }

        /// <summary>
        /// 每天参与次数限制
        /// </summary>
        [Range(0, int.MaxValue)]
        public int JoinLimitTime { get; internal set; }

        /// <summary>
        /// 每人总共参与次数限制
        /// </summary>
        [Range(0, int.MaxValue)]
        public int TotalJoinLimitTime { get; internal set; }

        /// <summary>
        /// 总共参与次数
        /// </summary>
        [Range(0, int.MaxValue)]
        public int TotalJoinCount { get; internal set; }

        /// <summary>
        /// 中奖总数
        /// </summary>
        [Range(0, int.MaxValue)]
        public int TotalWinnerCount { get; internal set; }

        /// <summary>
        /// 游戏参数
        /// </summary>
        public string Config { get; internal set; }

        /// <summary>
        /// 排序号
        /// </summary>
        [Range(0, int.MaxValue)]
        public int Sort { get; internal set; }

        /// <summary>
        /// 状态
        /// </summary>
        public Status Status { get; internal set; }

        /// <summary>
        /// 逻辑删除标记
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// 每人中奖次数
        /// </summary>
        [Range(0, int.MaxValue)]
        public int WinCount { get; internal set; }

        /// <summary>
        /// 活动规则
        /// </summary>
        public string Rules { get; internal set; }

        /// <summary>
        /// 分享标题
        /// </summary>
        [MaxLength(200)]
        public string ShareTitle { get; internal set; }

        /// <summary>
        /// 分享描述
        /// </summary>
        [MaxLength(500)]
        public string ShareDescription { get; internal set; }

        /// <summary>
        /// 首图
        /// </summary>
        [MaxLength(1000)]
        public string ThumbImg { get; internal set; }

        /// <summary>
        /// 由Selsect方法直接加载的DTO请使用该构造器
        /// </summary>
        protected ProbabilityGames()
        {
        }

        /// <summary>
        /// Callers that pass arguments by position must note two things. The signature puts
        /// description before synopsis, while the assignments match each value by name. The image
        /// arrives as thumbnailImg and is stored in ThumbImg.
        /// </summary>
        internal ProbabilityGames(Guid id, Guid siteId, string siteCode, string name,
            string code, ProbabilityGameType type, int deductionPointCount, string description, string synopsis,
            DateTime startDate, DateTime endDate, ProbabilityGamesJoinType joinType,
            int joinTypeLimitCount, int joinLimitTime, int totalJoinLimitTime, int totalJoinCount, int totalWinnerCount,
            string config, int sort, int winCount, string rules,
            string shareTitle, string shareDescription, string thumbnailImg, Status status) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            Name = name;
            Code = code;
            Type = type;
            DeductionPointCount = deductionPointCount;
            Synopsis = synopsis;
            // StartDate and EndDate are stored without any ordering check, so the constructor
            // accepts an end date before the start date.
            StartDate = startDate;
            EndDate = endDate;
            Description = description;
            JoinType = joinType;
            JoinTypeLimitCount = joinTypeLimitCount;
            // JoinLimitTime, TotalJoinLimitTime and WinCount are stored as given and are not
            // checked against each other here. For example, a daily limit of 5 combined with a
            // total limit of 3 is accepted.
            JoinLimitTime = joinLimitTime;
            TotalJoinLimitTime = totalJoinLimitTime;
            // TotalJoinCount and TotalWinnerCount are starting values from the caller and are not
            // fixed at zero. A new game starts its totals at 0 only if the caller passes 0.
            TotalJoinCount = totalJoinCount;
            TotalWinnerCount = totalWinnerCount;
            // Config and Rules have no MaxLength, so EF Core maps them to the provider's default
            // string type. The name and share texts, by contrast, get length-capped columns.
            Config = config;
            Sort = sort;
            WinCount = winCount;
            Rules = rules;
            ShareTitle = shareTitle;
            ShareDescription = shareDescription;
            ThumbImg = thumbnailImg;
            // This class gives Status no initializer, so the value passed here is the game's only
            // starting status.
            Status = status;
        }
    }
}
