/*
 * Creates and edits time-limited promotions. CreateAsync resolves the site and channel by code,
 * throwing a not-found exception for either, and returns a new unsaved promotion stamped with
 * their ids and codes. UpdateAsync loads a promotion by id and overwrites its settings.
 * UpdateStatusAsync changes only the status of a promotion already in hand. No method persists
 * anything.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Common;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    /// <summary>
    /// The two private lookup helpers are used only by CreateAsync; the update methods never touch
    /// site or channel.
    /// </summary>
    public class TimeLimitPromotionManager : CustomDomainService
    {
        /// <summary>
        /// Queried by code in GetChannelAsync.
        /// </summary>
        private readonly IChannelsRepository _channelRepository;
        /// <summary>
        /// Queried by code in GetSiteAsync.
        /// </summary>
        private readonly ISitesRepository _sitesRepository;
        /// <summary>
        /// Used only by UpdateAsync, to load the promotion by id.
        /// </summary>
        private readonly ITimeLimitPromotionRepository _promotionRepository;

        /// <summary>
        /// All three repositories are injected here.
        /// </summary>
        public TimeLimitPromotionManager(IChannelsRepository channelRepository, ISitesRepository sitesRepository,
            ITimeLimitPromotionRepository promotionRepository)
        {
            _channelRepository = channelRepository;
            _sitesRepository = sitesRepository;
            _promotionRepository = promotionRepository;
        }

        /// <summary>
        /// 创建一个新的限时促销活动
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="imgUrl">图片</param>
        /// <param name="tag">标签</param>
        /// <param name="goodsCount">商品数量</param>
        /// <param name="orderExpire">下单过期时间</param>
        /// <param name="isDistribution">是否分销</param>
        /// <param name="isPurChase">是否代购</param>
        /// <param name="type">类型</param>
        /// <param name="limitCount">限购数量</param>
        /// <param name="exceedBuyType">超额后是否可以继续购买</param>
        /// <param name="levelIds">等级</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="status">状态</param>
        /// <param name="useCoupon">是否可以使用优惠券</param>
        /// <param name="useReduction">是否可以使用满减</param>
        /// <param name="useRedeemPoints">是否可以使用积分兑换</param>
        /// <param name="channelCode">渠道编码</param>
        /// <param name="siteCode">站点编码</param>
        /// <returns></returns>
        public async Task<TimeLimitPromotion> CreateAsync(string title, string imgUrl, string tag, int goodsCount, int orderExpire,
            bool isDistribution, bool isPurChase, TimeLimitType type, int limitCount, TimeLimitExceedBuyType? exceedBuyType,
            string levelIds, DateTime startTime, DateTime endTime, TimeLimitPromotionStatus status, bool useCoupon,
            bool useReduction, bool useRedeemPoints, string channelCode, string siteCode)
        {
            // The site is resolved before the channel. When both codes are unknown, the exception
            // reports the site.
            var site = await GetSiteAsync(siteCode).ConfigureAwait(false);
            // Reached only if the site exists; an unknown channel code throws here.
            var channel = await GetChannelAsync(channelCode).ConfigureAwait(false);

            // Channel and site id and code come from the loaded rows, not from the code arguments.
            // Guid.NewGuid supplies the id.
            var promotion = new TimeLimitPromotion(Guid.NewGuid(), title, imgUrl, tag, goodsCount, orderExpire, isDistribution,
                isPurChase, type, limitCount, exceedBuyType, levelIds, startTime, endTime, status, useCoupon, useReduction,
                useRedeemPoints, channel.Id, channel.Code, site.Id, site.Code);
            // The promotion is returned without being inserted, so the caller stores it.
            return promotion;
        }

        /// <summary>
        /// 更新限时促销活动
        /// </summary>
        /// <param name="id">限时促销ID</param>
        /// <param name="title">标题</param>
        /// <param name="imgUrl">图片</param>
        /// <param name="tag">标签</param>
        /// <param name="orderExpire">下单过期时间</param>
        /// <param name="isDistribution">是否分销</param>
        /// <param name="isPurChase">是否代购</param>
        /// <param name="goodsCount">商品数量</param>
        /// <param name="type">类型</param>
        /// <param name="limitCount">限购数量</param>
        /// <param name="exceedBuyType">超额后是否可以继续购买</param>
        /// <param name="levelIds">等级</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="status">状态</param>
        /// <param name="useCoupon">是否可以使用优惠券</param>
        /// <param name="useReduction">是否可以使用满减</param>
        /// <param name="useRedeemPoints">是否可以使用积分兑换</param>
        /// <returns></returns>
        public async Task<TimeLimitPromotion> UpdateAsync(Guid id, string title, string imgUrl, string tag, int goodsCount,
            int orderExpire, bool isDistribution, bool isPurChase, TimeLimitType type, int limitCount,
            TimeLimitExceedBuyType? exceedBuyType, string levelIds, DateTime startTime, DateTime endTime, TimeLimitPromotionStatus status,
            bool useCoupon, bool useReduction, bool useRedeemPoints)
        {
            // Looks the promotion up by id alone; no site or channel condition is applied.
            var promotion = await _promotionRepository.FindAsync(x => x.Id == id).ConfigureAwait(false);
            if (promotion == null)
            {
                // Thrown with the text "promotion" when the id matches nothing.
                throw new DataNotExistsErrorException("promotion");
            }

            // Seventeen settings are overwritten. Channel and site stay as they were because they
            // are not parameters of this update.
            promotion.Title = title;
            promotion.ImgUrl = imgUrl;
            promotion.Tag = tag;
            promotion.GoodsCount = goodsCount;
            promotion.OrderExpire = orderExpire;
            promotion.IsDistribution = isDistribution;
            promotion.IsPurChase = isPurChase;
            promotion.Type = type;
            promotion.LimitCount = limitCount;
            promotion.ExceedBuyType = exceedBuyType;
            promotion.LevelIds = levelIds;
            promotion.StartTime = startTime;
            promotion.EndTime = endTime;
            promotion.Status = status;
            promotion.UseCoupon = useCoupon;
            promotion.UseReduction = useReduction;
            promotion.UseRedeemPoints = useRedeemPoints;

            // The same tracked object is returned after being changed in place.
            return promotion;
        }

        /// <summary>
        /// 更新限时促销状态
        /// </summary>
        /// <param name="promotion">限时促销</param>
        /// <param name="status">状态</param>
        public async Task<TimeLimitPromotion> UpdateStatusAsync(TimeLimitPromotion promotion, TimeLimitPromotionStatus status)
        {
            // Only the status changes, in place. The method awaits nothing and finishes
            // synchronously.
            promotion.Status = status;
            return promotion;
        }

        /// <summary>
        /// 获取站点
        /// </summary>
        /// <param name="siteCode"></param>
        private async Task<Sites> GetSiteAsync(string siteCode)
        {
            // Matches a site by Code only.
            var site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false);
            if (site == null)
            {
                // Unknown codes end the calling operation with the text "site".
                throw new DataNotExistsErrorException("site");
            }

            return site;
        }

        /// <summary>
        /// 获取渠道
        /// </summary>
        /// <param name="channelCode"></param>
        private async Task<Channels> GetChannelAsync(string channelCode)
        {
            // Matches a channel by Code only, independent of the site found earlier. Nothing
            // checks that the two belong together.
            var channel = await _channelRepository.FindAsync(x => x.Code == channelCode).ConfigureAwait(false);
            if (channel == null)
            {
                // Unknown codes end the calling operation with the text "channel".
                throw new DataNotExistsErrorException("channel");
            }

            return channel;
        }
    }
}
