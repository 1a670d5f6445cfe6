/*
 * Records one play of a probability game by a member. It stores the points deducted, the points
 * and capital rewarded, whether the play won, the prize id and name, the related id and name, the
 * prize type, the delivery status, a remark and the time of play. The record holds its own copies
 * of the prize name and related fields rather than reading them through PrizeId. Indexes on
 * tenant, site code, game and user support listing a game's plays or a member's plays. ISoftDelete
 * makes ABP hide deleted rows.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 概率游戏-参与记录
    /// </summary>
    [Index(nameof(TenantId))]
    [Index(nameof(SiteCode))]
    [Index(nameof(GameId))]
    [Index(nameof(UserId))]
    public class ProbabilityGameRecords : Entity<Guid>, IMultiTenant, ISoftDelete
    {
        public Guid? TenantId { get; set; }

        public Guid SiteId { get; internal set; }
        /// <summary>
        /// 站点code(funnel微站：系统id)
        /// </summary>
        [MaxLength(50)]
        public string SiteCode { get; internal set; }

        /// <summary>
        /// 所在活动id
        /// </summary>
        public Guid GameId { get; internal set; }

        /// <summary>
        /// 会员id
        /// </summary>
        public Guid UserId { get; internal set; }
        /// <summary>
        /// 会员昵称
        /// </summary>
        [MaxLength(200)]
        public string UserName { get; internal set; }

        /// <summary>
        /// 消耗会员积分
        /// </summary>
        [Range(0, int.MaxValue)]
        public int DeductionPointCount { get; internal set; }

        /// <summary>
        /// 奖励会员积分
        /// </summary>
        [Range(0, int.MaxValue)]
        public int RewardPointCount { get; internal set; }

        /// <summary>
        /// 奖励 门票
        /// </summary>
        public float RewardCapital { get; internal set; }

        /// <summary>
        /// 是否获奖
        /// </summary>
        public bool IsWin { get; internal set; }

        /// <summary>
        /// 奖品id
        /// </summary>
        public Guid PrizeId { get; internal set; }
        /// <summary>
        /// 奖品名称
        /// </summary>
        [MaxLength(200)]
        public string PrizeName { get; internal set; }

        /// <summary>
        /// 真实奖品 优惠券/积分 id
        /// </summary>
        public Guid? RelateId { get; internal set; }
        /// <summary>
        /// 名称(不同的类型 名称不同 优惠券+name/积分+count/实物商品+name)
        /// </summary>
        [MaxLength(200)]
        public string RelatedName { get; internal set; }

        /// <summary>
        /// 奖品类型
        /// </summary>
        public PrizeType PrizeType { get; internal set; }

        /// <summary>
        /// 发放状态
        /// </summary>
        public PrizeReceiveStatus Status { get; internal set; }

        /// <summary>
        /// 备注
        /// </summary>
        [MaxLength(200)]
        public string Remark { get; internal set; }

        /// <summary>
        /// 参与时间
        /// </summary>
        public DateTime CreateDate { get; internal set; }

        /// <summary>
        /// 逻辑删除标记
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// 由Selsect方法直接加载的DTO请使用该构造器
        /// </summary>
        protected ProbabilityGameRecords()
        {
        }

        /// <summary>
        /// The parameter order differs from the property order: remark comes before relateId and
        /// relatedName, so positional callers must follow the signature. Every value is stored as
        /// passed. CreateDate is the only timestamp, because this is a plain entity without audit
        /// fields.
        /// </summary>
        internal ProbabilityGameRecords(Guid id, Guid siteId, string siteCode, Guid gameId, Guid userId, string userName,
            int deductionPointCount, int rewardPointCount, float rewardCapital, bool isWin, 
            Guid prizeId, string prizeName, string remark, Guid? relateId, string relatedName,
            PrizeType prizeType, PrizeReceiveStatus status, DateTime createDate) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            GameId = gameId;
            UserId = userId;
            UserName = userName;
            DeductionPointCount = deductionPointCount;
            RewardPointCount = rewardPointCount;
            RewardCapital = rewardCapital;
            // IsWin and PrizeId are independent inputs. PrizeId is a non-nullable Guid, so even a
            // non-winning record has to be given some Guid value.
            IsWin = isWin;
            PrizeId = prizeId;
            PrizeName = prizeName;
            Remark = remark;
            RelateId = relateId;
            RelatedName = relatedName;
            PrizeType = prizeType;
            // Status starts at whatever PrizeReceiveStatus the caller passes. Afterwards it can
            // change only through code in this assembly.
            Status = status;
            CreateDate = createDate;
        }
    }
}
