/*
 * Creates LinkedMall sub-order records and keeps their order and logistics statuses in step with
 * the partner's status codes. CreateAsync converts the price and quantity text and maps both
 * status codes through LMOrderStatus and LogisticStatus. It then resolves site and channel by
 * code, throwing DataNotExistsErrorException when either is absent. The two Update methods reuse
 * the same mappers but ignore codes that map to None. Nothing here saves the entity.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.LinkedMall.Manager
{
    public class LinkedMallSubOrderManager :CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;
        private readonly IChannelsRepository _channelRepository;
        public LinkedMallSubOrderManager(ISitesRepository sitesRepository, IChannelsRepository channelRepository)
        {
            _sitesRepository = sitesRepository;
            _channelRepository = channelRepository;
        }

        public async Task<LinkedMallSubOrder> CreateAsync(string siteCode, string channelCode,
            string distributionTradeId, string mainDistributionOrderId, string subDistributionOrderId, string itemId,
            string itemPic, string itemPrice, string itemTitle, string number, string skuId, string skuName,
            string orderStatus, string logisticsStatus, Guid totalOrderId, string totalNo, Guid orderId, string no,
            Guid shopOrderGoodsId)
        {
            // All argument conversion happens inside this call, before any repository is queried.
            // itemPrice is parsed as hundredths, so "12990" becomes 129.90, and number goes
            // through Int32.Parse; either parse throws on null or non-numeric text. Status codes
            // the mappers do not know are stored as None here, whereas the update methods skip
            // them.
            var shopLinkedMallProcureGoods = new LinkedMallSubOrder(
                GuidGenerator.Create(), 
                Guid.Empty, siteCode,
                Guid.Empty, channelCode, 
                distributionTradeId, 
                mainDistributionOrderId,
                subDistributionOrderId, 
                itemId, itemPic, 
                Math.Round(decimal.Parse(itemPrice) / 100, 2),
                itemTitle, Int32.Parse(number),
                skuId, skuName,
                LMOrderStatus(orderStatus),
                LogisticStatus(logisticsStatus),
                totalOrderId, totalNo,
                orderId, no, shopOrderGoodsId);


            // The site is resolved first, then the channel, so a missing site throws before the
            // channel lookup.
            await SetSiteCodeAsync(shopLinkedMallProcureGoods, siteCode).ConfigureAwait(false);
            await SetChannelCodeAsync(shopLinkedMallProcureGoods, channelCode).ConfigureAwait(false);

            return shopLinkedMallProcureGoods;
        }

        /// <summary>
        /// Code "7" has no case of its own. It, like null or any unknown code, gives None.
        /// </summary>
        public LogisticsStatus LogisticStatus(string status)
        {
            // Matching is exact string comparison, so " 1" or "01" also falls through to None.
            switch (status)
            {
                case "1":
                    return LogisticsStatus.LogisticsSend;
                case "2":
                    return LogisticsStatus.WaitLogisticsSend;
                case "3":
                    return LogisticsStatus.LogisticsSignFor;
                case "4":
                    return LogisticsStatus.LogisticsTrusteeship;
                case "5":
                    return LogisticsStatus.LogisticsBackSend;
                case "6":
                    return LogisticsStatus.LogisticsBackSignFor;
                case "8":
                    return LogisticsStatus.LogisticsCancel;
                default:
                    return LogisticsStatus.None;
            }
        }

        /// <summary>
        /// Codes are the partner's even-numbered steps, and "3", "5" and "7" are unmapped. Anything
        /// unlisted gives None.
        /// </summary>
        public LinkedMallOrderStatus LMOrderStatus(string status)
        {
            // Matching is exact string comparison: "6" gives TradeFinished, while "06" gives None.
            switch (status)
            {
                case "1":
                    return LinkedMallOrderStatus.WaitBuyerPay;
                case "2":
                    return LinkedMallOrderStatus.WaitSellerSend;
                case "4":
                    return LinkedMallOrderStatus.WaitBuyerConfirm;
                case "6":
                    return LinkedMallOrderStatus.TradeFinished;
                case "8":
                    return LinkedMallOrderStatus.TradeClosed;
                default:
                    return LinkedMallOrderStatus.None;
            }
        }

        #region 方法区

        private async Task SetSiteCodeAsync(LinkedMallSubOrder linkedMallSubOrder, string siteCode)
        {
            var site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false);
            if (site is null)
            {
                throw new DataNotExistsErrorException(nameof(site));
            }
            // The id and code both come from the stored site, replacing the Guid.Empty id and the
            // raw code set by the constructor.
            linkedMallSubOrder.SiteId = site.Id;
            linkedMallSubOrder.SiteCode = site.Code;
        }

        private async Task SetChannelCodeAsync(LinkedMallSubOrder linkedMallSubOrder, string channelCode)
        {
            var channel = await _channelRepository.FindAsync(x => x.Code == channelCode).ConfigureAwait(false);
            if (channel is null)
            {
                throw new DataNotExistsErrorException(nameof(channel));
            }
            // Works the same way as the site step, with "channel" as the name in the exception.
            linkedMallSubOrder.ChannelId = channel.Id;
            linkedMallSubOrder.ChannelCode = channel.Code;
        }
        #endregion


        //订单状态
        public async Task UpdateOrderStatus(LinkedMallSubOrder linkedMallSubOrder,string orderStatus)
        {
            // An unrecognised code leaves the current status unchanged.
            var status = LMOrderStatus(orderStatus);
            // Because None doubles as the unknown-code result, this method can never set the
            // status to None.
            if (status != LinkedMallOrderStatus.None)
            {
                linkedMallSubOrder.OrderStatus = status;
            }
        }

        public async Task UpdateOrderLogisticsStatus(LinkedMallSubOrder linkedMallSubOrder, string logisticsStatus)
        {
            // An unrecognised code leaves the stored status unchanged.
            var status = LogisticStatus(logisticsStatus);
            // For example, "8" sets LogisticsCancel, while "7" maps to None and is ignored.
            if (status != LogisticsStatus.None)
            {
                linkedMallSubOrder.LogisticsStatus = status;
            }
        }
       
    }
}
