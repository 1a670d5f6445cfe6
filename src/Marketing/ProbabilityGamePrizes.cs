/*
 * Describes one prize in a probability game. It holds the display name and image, the prize type,
 * an optional related id with its display name, a points value, a cost, stock counts, a win rate
 * and a sort order. Rows are tied to a game through GameId and indexed by tenant, site code, game
 * and related id. ISoftDelete lets ABP turn deletes into IsDeleted = true and filter those rows
 * out. The internal constructor and setters keep creation and changes inside this assembly.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 概率游戏-奖品
    /// </summary>
    [Index(nameof(TenantId))]
    [Index(nameof(SiteCode))]
    [Index(nameof(GameId))]
    [Index(nameof(RelateId))]
    public class ProbabilityGamePrizes : Entity<Guid>, IMultiTenant, ISoftDelete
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
        /// 奖品名称
        /// </summary>
        [MaxLength(200)]
        public string Name { get; internal set; }

        /// <summary>
        /// 奖品图片
        /// </summary>
        [MaxLength(1000)]
        public string Thumb { get; internal set; }

        /// <summary>
        /// 奖品类型
        /// </summary>
        public PrizeType Type { get; internal set; }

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
        /// 中奖 会员积分值
        /// </summary>
        [Range(0, int.MaxValue)]
        public int PointCount { get; internal set; }

        /// <summary>
        /// 奖品成本
        /// </summary>
        public float Capital { get; internal set; }

        /// <summary>
        /// 奖品数量
        /// </summary>
        [Range(0, int.MaxValue)]
        public int Count { get; internal set; }

        /// <summary>
        /// 已领取数量
        /// </summary>
        public float ReceiveCount { get; internal set; }

        /// <summary>
        /// 剩余奖品数量
        /// </summary>
        public float RemainingCount { get; internal set; }
        
        /// <summary>
        /// 中奖概率
        /// </summary>
        public float Rate { get; internal set; }

        /// <summary>
        /// 排序
        /// </summary>
        [Range(0, int.MaxValue)]
        public int Sort { get; internal set; }

        /// <summary>
        /// 逻辑删除标记
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// 由Selsect方法直接加载的DTO请使用该构造器
        /// </summary>
        protected ProbabilityGamePrizes()
        {
        }

        /// <summary>
        /// Count is an int, while ReceiveCount, RemainingCount, Capital and Rate are floats, and
        /// all are stored exactly as passed. RemainingCount is not derived from the other counts,
        /// so keeping a set such as Count 100, received 30 and remaining 70 consistent is left to
        /// the calling code.
        /// </summary>
        internal ProbabilityGamePrizes(Guid id, Guid siteId, string siteCode, Guid gameId, string name, string thumb,
            PrizeType type, Guid? relateId, string relatedName, int pointCount, float capital, int count,
            float receiveCount, float remainingCount, float rate, int sort) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            GameId = gameId;
            Name = name;
            Thumb = thumb;
            Type = type;
            // RelateId is nullable, so a prize can be stored with no related record id.
            // RelatedName is a separate string and is not checked against it.
            RelateId = relateId;
            RelatedName = relatedName;
            PointCount = pointCount;
            Capital = capital;
            Count = count;
            ReceiveCount = receiveCount;
            RemainingCount = remainingCount;
            // Rate has no range attribute, so any float value is accepted here.
            Rate = rate;
            Sort = sort;
        }
    }
}
