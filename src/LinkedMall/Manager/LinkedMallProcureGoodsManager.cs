/*
 * Builds LinkedMall procure-goods records and adjusts their reason and trade status. CreateAsync
 * constructs the entity with empty site and channel ids. It then resolves the site and the channel
 * by code through the two repositories and copies each one's id and stored code onto the entity. A
 * missing site or channel throws DataNotExistsErrorException. The update methods only change
 * properties on the passed entity, and none of the code here saves it.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.Site.Site;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop;
using QuaviNia.XTime.Domain.Services;

namespace QuaviNia.XTime.Shop.LinkedMall.Manager
{
    public class LinkedMallProcureGoodsManager :CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;
        private readonly IChannelsRepository _channelRepository;
        /// <summary>
        /// Both repositories are used only for the code lookups that CreateAsync triggers.
        /// </summary>
        public LinkedMallProcureGoodsManager(ISitesRepository sitesRepository, IChannelsRepository channelRepository)
        {
            _sitesRepository = sitesRepository;
            _channelRepository = channelRepository;
        }

        public async Task<LinkedMallProcureGoods> CreateAsync(string siteCode, string channelCode, string distributionTradeId,
            DistributionTradeStatus distributionTradeStatus, Guid totalOrderId, string totalNo, Guid orderId, string no,
            string reason)
        {
            // The Guid.Empty site and channel ids are overwritten by the two lookups below, so a
            // successfully returned entity never carries them.
            var shopLinkedMallProcureGoods = new LinkedMallProcureGoods(GuidGenerator.Create(), Guid.Empty, siteCode, Guid.Empty, channelCode, distributionTradeId, distributionTradeStatus,
             totalOrderId, totalNo, orderId, no, reason);


            // The site is resolved first, so an unknown site code throws before the channel
            // repository is queried at all.
            await SetSiteCodeAsync(shopLinkedMallProcureGoods, siteCode).ConfigureAwait(false);
            await SetChannelCodeAsync(shopLinkedMallProcureGoods, channelCode).ConfigureAwait(false);

            return shopLinkedMallProcureGoods;
        }


        private async Task SetSiteCodeAsync(LinkedMallProcureGoods linkedMallProcureGoods, string siteCode)
        {
            // Matches on code equality through the repository, and the entity's SiteCode is then
            // taken from the stored site rather than from the argument.
            var site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false);
            if (site is null)
            {
                throw new DataNotExistsErrorException(nameof(site));
            }

            linkedMallProcureGoods.SiteId = site.Id;
            linkedMallProcureGoods.SiteCode = site.Code;
        }

        private async Task SetChannelCodeAsync(LinkedMallProcureGoods linkedMallProcureGoods, string channelCode)
        {

            var channel = await _channelRepository.FindAsync(x => x.Code == channelCode).ConfigureAwait(false);
            if (channel is null)
            {
                throw new DataNotExistsErrorException(nameof(channel));
            }

            linkedMallProcureGoods.ChannelId = channel.Id;
            linkedMallProcureGoods.ChannelCode = channel.Code;
        }

        /// <summary>
        /// Assigns unconditionally, so null or an empty reason replaces the stored one; the method
        /// contains no await and completes synchronously.
        /// </summary>
        public async Task UpdateReason(LinkedMallProcureGoods linkedMallProcureGoods,  string reason)
        {
            linkedMallProcureGoods.Reason = reason;
        }

        public async Task UpdateDistributionTradeStatus(LinkedMallProcureGoods linkedMallProcureGoods, string status)
        {
            // Maps the partner's code and falls back to the current value: "81" sets TradeClosed,
            // while "5" or null maps to null and the status stays as it was.
            linkedMallProcureGoods.DistributionTradeStatus = TradeStatus(status) ?? linkedMallProcureGoods.DistributionTradeStatus;
        }

        /// <summary>
        /// Any code not listed, including null or an empty string, gives null, so the update keeps
        /// the trade's current status.
        /// </summary>
        private DistributionTradeStatus? TradeStatus(string status)
        {
            switch (status)
            {
                case "1":
                    return DistributionTradeStatus.PlaceOrder;
                case "10":
                    return DistributionTradeStatus.WaitBuyerPay;
                case "20":
                    return DistributionTradeStatus.WaitSellerSendGoods;
                case "21":
                    return DistributionTradeStatus.WaitSellerTrusteeship;
                case "22":
                    return DistributionTradeStatus.GroupTrusteeshipSuccess;
                case "30":
                    return DistributionTradeStatus.WaitBuyerConfirmGoods;
                case "31":
                    return DistributionTradeStatus.WaitSellerConfirmGoods;
                case "32":
                    return DistributionTradeStatus.WaitSellerSendQuery;
                case "80":
                    return DistributionTradeStatus.TradeFinished;
                case "81":
                    return DistributionTradeStatus.TradeClosed;
                case "99":
                    return DistributionTradeStatus.UserDeleted;
                default:
                    return null;
            }
        }
    }
}
