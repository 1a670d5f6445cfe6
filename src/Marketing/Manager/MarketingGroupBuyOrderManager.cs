/*
 * Builds records that link an order to a group buy, after resolving the site and channel codes. It
 * later changes their payment status or group-buy id. Nothing is saved here.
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
    /// 营销活动拼团关联业务类
    /// </summary>
    public class MarketingGroupBuyOrderManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;
        private readonly IChannelsRepository _channelRepository;
        public MarketingGroupBuyOrderManager(ISitesRepository sitesRepository, IChannelsRepository channelRepository)
        {
            _sitesRepository = sitesRepository;
            _channelRepository = channelRepository;
        }
        public async Task<MarketingGroupBuyOrder> CreateAsync(string siteCode, string channelCode, Guid marketingId, Guid groupBuyId,
            Guid totalOrderId, Guid userId, Guid goodsId, Guid skuId, PaymentStatus paymentStatus)
        {
            // Takes the first site in the list that matches the code. If none matches, a plain
            // Exception is thrown.
            var site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode)
                .ConfigureAwait(false)).FirstOrDefault();
            if (site == null) throw new Exception("SiteCode不存在！");
            var channel = await _channelRepository.FindAsync(x => x.Code == channelCode).ConfigureAwait(false);
            if (channel == null) throw new Exception("ChannelCode 不存在!");
            // groupBuyId is stored as given. UpdateGroupBuyId can move the record to another group
            // buy later.
            return new MarketingGroupBuyOrder(GuidGenerator.Create(), site.Id, site.Code, channel.Id, channel.Code, marketingId, groupBuyId, totalOrderId, userId, goodsId, skuId, paymentStatus);
        }
        public async Task UpdatePaymentStatus(MarketingGroupBuyOrder marketingGroupBuyOrder, PaymentStatus paymentStatus)
        {
            marketingGroupBuyOrder.PaymentStatus = paymentStatus;
        }
        /// <summary>
        /// Replaces only the group-buy link. Payment status and the other fields keep their values.
        /// </summary>
        public async Task UpdateGroupBuyId(MarketingGroupBuyOrder marketingGroupBuyOrder, Guid GroupBuyId)
        {
            marketingGroupBuyOrder.GroupBuyId = GroupBuyId;
        }
    }
}
