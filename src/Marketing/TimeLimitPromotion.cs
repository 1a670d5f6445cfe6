/*
 * Defines a time-limited special-price promotion for a site and channel. It holds the title, image
 * and tag, a goods count, an order payment limit, distribution and purchase switches, a purchase
 * type, a repeat-purchase limit and over-stock rule, and the allowed member levels. It also holds
 * start and end times, a status, and switches for coupons, reductions and point redemption.
 * Because it is an audited aggregate root that implements ISoftDelete, ABP fills the audit fields,
 * turns deletes into IsDeleted = true and hides those rows. The constructor is public but the
 * setters are internal, so after creation only this assembly's code can change a promotion. The
 * class declares no index attributes.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 限时特价导购
    /// </summary>
    public class TimeLimitPromotion : AuditedAggregateRoot<Guid>, IMultiTenant,ISoftDelete
    {
        public Guid? TenantId { get; set; }

        public Guid SiteId { get; internal set; }
        /// <summary>
        /// 站点code(funnel微站：系统id)
        /// </summary>
        [MaxLength(50)]
        public string SiteCode { get; internal set; }

        public Guid ChannelId { get; internal set; }
        /// <summary>
        /// 渠道code(funnel渠道：系统id)
        /// </summary>
        [MaxLength(50)]
        public string ChannelCode { get; internal set; }
        /// <summary>
        /// 标题
        /// </summary>
        [MaxLength(100)]
        public string Title { get; internal set; }
        /// <summary>
        /// 图片url
        /// </summary>
        [MaxLength(500)]
        public string ImgUrl { get; internal set; }
        /// <summary>
        /// 标签 可以空白
        /// </summary>
        [MaxLength(20)]
        public string Tag { get; internal set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        public int GoodsCount { get; internal set; }

        /// <summary>
        /// 订单支付时间限制
        /// </summary>
        public int OrderExpire { get; internal set; } = 30;

        /// <summary>
        /// 是否允许加入分销 0：不允许 1：允许
        /// </summary>
        public bool IsDistribution { get; internal set; } = false;

        /// <summary>
        /// 是否容许购买 0：不允许 1：允许
        /// </summary>
        public bool IsPurChase { get; internal set; } = true;

        /// <summary>
        /// 类型 0 优先 1 随机 2 先到先得 
        /// </summary>
        public TimeLimitType Type { get; internal set; } = TimeLimitType.Normal;

        /// <summary>
        /// 限制规则下开团的数量--重复购买的数量 （除去退款的参加活动次数）
        /// </summary>
        public int LimitCount { get; internal set; }

        /// <summary>
        /// 容许重复下单的超预定库存数
        /// </summary>
        public TimeLimitExceedBuyType? ExceedBuyType { get; internal set; }
        /// <summary>
        /// 参与活动的会员级别
        /// </summary>
        public string LevelIds { get; internal set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; internal set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; internal set; }
        /// <summary>
        ///  状态
        /// </summary>
        public TimeLimitPromotionStatus Status { get; internal set; } = TimeLimitPromotionStatus.NotStarted;

        /// <summary>
        /// 是否允许此类活动使用优惠券 0：不允许 1：允许
        /// </summary>
        public bool UseCoupon { get; internal set; } = false;

        /// <summary>
        /// 是否减免此类活动使用优惠券 0：不允许 1：允许
        /// </summary>
        public bool UseReduction { get; internal set; } = false;

        /// <summary>
        /// 是否允许此类活动使用积分兑换 0：不允许 1：允许
        /// </summary>
        public bool UseRedeemPoints { get; internal set; } = false;

        /// <summary>
        /// 逻辑删除标记
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// 由Selsect方法直接加载的DTO请使用该构造器
        /// </summary>
        protected TimeLimitPromotion()
        {
        }

        /// <summary>
        /// Unlike the other marketing constructors, this one takes the site and channel values
        /// last, after the promotion settings. It overwrites every initialized property, so
        /// defaults such as OrderExpire 30 or IsPurChase true have no effect on objects built this
        /// way.
        /// </summary>
        public TimeLimitPromotion(Guid id, string title, string imgUrl, string tag, int goodsCount, 
            int orderExpire, bool isDistribution, bool isPurChase, TimeLimitType type, int limitCount,
            TimeLimitExceedBuyType? exceedBuyType, string levelIds, DateTime startTime, DateTime endTime,
            TimeLimitPromotionStatus status, bool useCoupon, bool useReduction, bool useRedeemPoints,
            Guid channelId, string channelCode, Guid siteId, string siteCode) : base(id)
        {
            Title = title;
            ImgUrl = imgUrl;
            Tag = tag;
            GoodsCount = goodsCount;
            OrderExpire =  orderExpire;
            IsDistribution = isDistribution;
            IsPurChase = isPurChase;
            Type = type;
            LimitCount =  limitCount;
            // ExceedBuyType is nullable, so a promotion can be created with no over-stock rule,
            // and null is stored as is.
            ExceedBuyType = exceedBuyType;
            // LevelIds is a single string with no MaxLength. It holds the allowed levels in
            // whatever format the caller uses, and nothing in this class parses it.
            LevelIds = levelIds;
            // StartTime and EndTime are not compared, and Status is passed in rather than derived
            // from them. A promotion whose window has already ended can therefore still be created
            // with status NotStarted.
            StartTime = startTime;
            EndTime = endTime;
            Status = status;
            UseCoupon = useCoupon;
            UseReduction = useReduction;
            UseRedeemPoints = useRedeemPoints;
            ChannelId = channelId;
            ChannelCode = channelCode;
            SiteId = siteId;
            SiteCode = siteCode;
        }
    }
}
