/*
 * Builds and updates LinkedMallMainOrder entities from LinkedMall string fields. CreateAsync
 * parses the amount and creation date and maps the status codes through LogisticStatus and
 * LMOrderStatus. It then resolves site and channel by code, throwing DataNotExistsErrorException
 * for unknown codes. UpdateOrderStatus and UpdateOrderLogisticsStatus reuse the same mappings to
 * change an existing entity in memory, and none of these methods persist anything.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.LinkedMall.Manager;

public class LinkedMallMainOrderManager : CustomDomainService
{
    private readonly ISitesRepository _sitesRepository;
    private readonly IChannelsRepository _channelRepository;
    public LinkedMallMainOrderManager(
        ISitesRepository sitesRepository,
        IChannelsRepository channelRepository
        )
    {
        _sitesRepository = sitesRepository;
        _channelRepository = channelRepository;
    }

    public async Task<LinkedMallMainOrder> CreateAsync(
        string siteCode,
        string channelCode,
        string distributionTradeId,
        string mainDistributionOrderId,
        string logisticsStatus,
        string orderAmount,
        string orderStatus,
        string createDate,
        Guid totalOrderId,
        string totalNo,
        Guid orderId,
        string no
        )
    {
        // orderAmount is parsed with decimal.Parse, divided by 100 and rounded to two places, so
        // "1999" becomes 19.99. Both this and DateTime.Parse(createDate) use the current culture
        // and throw on null or unparsable text before any lookup runs.
        LinkedMallMainOrder shopLinkedMallMainOrder = new LinkedMallMainOrder(
            GuidGenerator.Create(),
            Guid.Empty,
            siteCode,
            Guid.Empty,
            channelCode,
            distributionTradeId,
            mainDistributionOrderId,
            LogisticStatus(logisticsStatus),
            Math.Round(decimal.Parse(orderAmount) / 100, 2),
            LMOrderStatus(orderStatus),
            DateTime.Parse(createDate),
            totalOrderId,
            totalNo,
            orderId,
            no);

        // The site is resolved before the channel, so an unknown site code is the error reported
        // first.
        await SetSiteCodeAsync(shopLinkedMallMainOrder, siteCode).ConfigureAwait(false);
        await SetChannelCodeAsync(shopLinkedMallMainOrder, channelCode).ConfigureAwait(false);

        return shopLinkedMallMainOrder;
    }

    /// <summary>
    /// Codes "1" through "6" map to named states, while "8", "7", null and any other text all give
    /// None, so an unrecognised code is not an error.
    /// </summary>
    LogisticsStatus LogisticStatus(string status)
    {
        return status switch 
        { 
            "1"=> LogisticsStatus.NotApply,
            "2"=> LogisticsStatus.WaitAcceptance,
            "3"=> LogisticsStatus.AcceptanceRefused,
            "4"=> LogisticsStatus.HaveReceived,
            "5"=> LogisticsStatus.WaitAppointment,
            "6"=> LogisticsStatus.BookingSucceeded,
            "8"=> LogisticsStatus.None,
            _=> LogisticsStatus.None
        };
    }

    /// <summary>
    /// Only "1", "2", "4" and "6" map to named states; "3", "5", "8", null and anything else give
    /// None.
    /// </summary>
    LinkedMallOrderStatus LMOrderStatus(string status)
    {
        return status switch 
        {
            "1" => LinkedMallOrderStatus.NotPay,
            "2" => LinkedMallOrderStatus.Paid,
            "4" => LinkedMallOrderStatus.Confirmed,
            "6" => LinkedMallOrderStatus.Closed,
            "8" => LinkedMallOrderStatus.None,
            _ => LinkedMallOrderStatus.None
        };
    }
    private async Task SetSiteCodeAsync(LinkedMallMainOrder linkedMallMainOrder, string siteCode)
    {
        Sites? site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false);
        if (site == null)
        {
            throw new DataNotExistsErrorException("site");
        }
        linkedMallMainOrder.SiteId = site.Id;
        linkedMallMainOrder.SiteCode = site.Code;
    }

    private async Task SetChannelCodeAsync(LinkedMallMainOrder linkedMallMainOrder, string channelCode)
    {
        Channels? channel = await _channelRepository.FindAsync(x => x.Code == channelCode).ConfigureAwait(false);
        if (channel == null)
        {
            throw new DataNotExistsErrorException("channel");
        }
        linkedMallMainOrder.ChannelId = channel.Id;
        linkedMallMainOrder.ChannelCode = channel.Code;
    }

    /// <summary>
    /// Uses the same mapping as CreateAsync, so an unknown code overwrites the current status with
    /// None; the entity is not saved here.
    /// </summary>
    public async Task UpdateOrderStatus(LinkedMallMainOrder linkedMallMainOrder,string orderStatus)
    {
        linkedMallMainOrder.OrderStatus = LMOrderStatus(orderStatus);
    }

    /// <summary>
    /// Works like UpdateOrderStatus for logistics: an unrecognised code resets LogisticsStatus to
    /// None.
    /// </summary>
    public async Task UpdateOrderLogisticsStatus(LinkedMallMainOrder linkedMallMainOrder,string logisticsStatus)
    {
        linkedMallMainOrder.LogisticsStatus = LogisticStatus(logisticsStatus);
    }
}
