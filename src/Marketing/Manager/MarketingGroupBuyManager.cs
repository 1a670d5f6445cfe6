/*
 * Builds group-buy records for a marketing activity after resolving the site and channel codes,
 * and updates the end time or status of an existing record. Nothing is saved here.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    /// <summary>
    /// 营销活动拼团业务类
    /// </summary>
    public class MarketingGroupBuyManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;
        private readonly IChannelsRepository _channelRepository;
        public MarketingGroupBuyManager(ISitesRepository sitesRepository, IChannelsRepository channelRepository)
        {
            _sitesRepository = sitesRepository;
            _channelRepository = channelRepository;
        }
        public async Task<MarketingGroupBuy> CreateAsync(string siteCode, string channelCode, Guid marketingId, int groupTimeLimit, int groupNumber,
           bool isAssembleGroup, Guid groupUser, string userName, DateTime createTime, DateTime endTime, Guid totalOrderId,
           Guid goodsId, Guid skuId, ShopMarketingGroupBuyStatus status)
        {
            // The site is fetched as a list and the first match is taken. If several sites share a
            // code, the one used depends on list order.
            var site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode)
                .ConfigureAwait(false)).FirstOrDefault();
            // A missing site or channel raises a plain Exception carrying a message, rather than
            // DataNotExistsErrorException.
            if (site == null) throw new Exception("SiteCode不存在！");
            var channel = await _channelRepository.FindAsync(x => x.Code == channelCode).ConfigureAwait(false);
            if (channel == null) throw new Exception("ChannelCode 不存在!");
            // createTime and endTime come from the caller. Only the id is generated here, through
            // GuidGenerator.
            return new MarketingGroupBuy(GuidGenerator.Create(), site.Id, site.Code, channel.Id, channel.Code, marketingId, groupTimeLimit, groupNumber, isAssembleGroup, groupUser, userName, createTime, endTime, totalOrderId, goodsId, skuId, status);
        }
        /// <summary>
        /// Changes only EndTime on the passed entity. Status is updated separately through
        /// UpdateStatus.
        /// </summary>
        public async Task UpdateEndTime(MarketingGroupBuy marketingGroupBuy, DateTime endTime)
        {
            marketingGroupBuy.EndTime = endTime;
        }
        public async Task UpdateStatus(MarketingGroupBuy marketingGroupBuy, ShopMarketingGroupBuyStatus status)
        {
            marketingGroupBuy.Status = status;
        }
    }
}
