/*
 * Creates and edits marketing activities. Creation resolves the site and channel codes through the
 * private lookups, which throw DataNotExistsErrorException for an unknown code, and always starts
 * the activity as enabled. The update methods change fields on an entity the caller has already
 * loaded. Type, site and channel stay fixed after creation, and status changes only through
 * UpdateStatusAsync. No method here saves to the repository.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    /// <summary>
    /// 营销活动业务处理
    /// </summary>
    public class MarketingManager : CustomDomainService
    {
        private readonly IChannelsRepository _channelRepository;
        private readonly ISitesRepository _sitesRepository;
        private readonly IMarketingRepository _marketingRepository;
        public MarketingManager(IChannelsRepository channelRepository, ISitesRepository sitesRepository, IMarketingRepository marketingRepository)
        {
            this._channelRepository = channelRepository;
            this._sitesRepository = sitesRepository;
            _marketingRepository = marketingRepository;
        }
        public async Task<Marketing> CreateAsync(string siteCode,
            string channelCode, Guid? marketingSessionId, string title, string imgUrl, string tag,
            int orderExpire, ShopMarketingType type, string introduce, string levelIds,
            DateTime startTime, DateTime endTime, bool useCoupon, bool useReduction, bool useRedeemPoints,
            ShopMarketingGoodsJoinType goodsJoinType, string config, string originalConfig,
            bool isRecommend)
        {
            // The site is resolved before the channel, so an unknown site code is reported even
            // when the channel code is also wrong.
            var site = await GetSiteAsync(siteCode).ConfigureAwait(false);
            var channel = await this.GetChannelAsync(channelCode).ConfigureAwait(false);
            // The id is a fresh Guid.NewGuid and the status is Status.Enable. The caller cannot
            // choose either value.
            Marketing marketing = new Marketing(Guid.NewGuid(), site.Id, site.Code, channel.Id,
                channel.Code, marketingSessionId, title, imgUrl, tag, orderExpire, type, introduce, levelIds, startTime, endTime, useCoupon,
                useReduction, useRedeemPoints, Status.Enable, goodsJoinType, config, originalConfig,
                isRecommend);
            return marketing;
        }
        /// <summary>
        /// The caller passes an entity that is already loaded, so no existence check happens here.
        /// Type and Status are not parameters, so they keep their current values.
        /// </summary>
        public async Task<Marketing> UpdateAsync(Marketing marketing, Guid? marketingSessionId, string title, string imgUrl, string tag,
            int orderExpire, string introduce, string levelIds,
            DateTime startTime, DateTime endTime, bool useCoupon, bool useReduction, bool useRedeemPoints,
            ShopMarketingGoodsJoinType goodsJoinType, string config, string originalConfig,
            bool isRecommend)

        {
            marketing.MarketingSessionId = marketingSessionId;
            marketing.Title = title;
            marketing.ImgUrl = imgUrl;
            marketing.Tag = tag;
            marketing.OrderExpire = orderExpire;
            marketing.Introduce = introduce;
            marketing.LevelIds = levelIds;
            marketing.StartTime = startTime;
            marketing.EndTime = endTime;
            marketing.UseCoupon = useCoupon;
            marketing.UseReduction = useReduction;
            marketing.UseRedeemPoints = useRedeemPoints;
            // Config and OriginalConfig are both overwritten together with the caller's values.
            marketing.Config = config;
            marketing.OriginalConfig = originalConfig;
            marketing.GoodsJoinType = goodsJoinType;
            marketing.IsRecommend = isRecommend;
            return marketing;
        }
        /// <summary>
        /// Returns the same instance it changed, so the caller can save it directly.
        /// </summary>
        public async Task<Marketing> UpdateStatusAsync(Marketing marketing, Status status)
        {
            marketing.Status = status;
            return marketing;
        }
        private async Task<Sites> GetSiteAsync(string siteCode)
        {
            var site = await _sitesRepository.FindAsync(x => x.Code == siteCode)
                .ConfigureAwait(false);
            if (site == null) { throw new DataNotExistsErrorException("site"); }
            return site;
        }
        private async Task<Channels> GetChannelAsync(string channelCode)
        {
            var channel = await this._channelRepository.FindAsync(x => x.Code == channelCode).ConfigureAwait(false);
            if (channel == null) { throw new DataNotExistsErrorException("channel"); }
            return channel;
        }
    }
}
