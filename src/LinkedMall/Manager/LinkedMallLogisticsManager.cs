/*
 * Builds a LinkedMallLogistics entity for a sub-order's shipment. The constructor first receives
 * the raw site and channel codes with Guid.Empty ids. Lookups by code then overwrite both the ids
 * and codes, and throw DataNotExistsErrorException when a code is not found. The result is
 * returned unsaved.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.LinkedMall.Manager;

public class LinkedMallLogisticsManager : CustomDomainService
{
    private readonly ISitesRepository _sitesRepository;
    private readonly IChannelsRepository _channelRepository;
    public LinkedMallLogisticsManager(
        ISitesRepository sitesRepository,
        IChannelsRepository channelRepository
        )
    {
        _sitesRepository = sitesRepository;
        _channelRepository = channelRepository;
    }
    public async Task<LinkedMallLogistics> CreateAsync(
        string siteCode,
        string channelCode,
        string mainDistributionOrderId,
        string subDistributionOrderId,
        string mailNo,
        string logisticsCompanyName,
        string companyCode,
        string modifiedTime
        )
    {
        // modifiedTime must be an integer string: long.Parse throws on null or non-numeric text
        // before any lookup runs. The parsed number is converted by
        // DateTimeHelper.GetDateTimeMilliseconds, and the creation time is the local DateTime.Now.
        LinkedMallLogistics shopLinkedMallLogistics = new LinkedMallLogistics(
            GuidGenerator.Create(),
            Guid.Empty,
            siteCode,
            Guid.Empty,
            channelCode,
            mainDistributionOrderId,
            subDistributionOrderId,
            mailNo,
            logisticsCompanyName,
            companyCode,
            Common.Helper.DateTimeHelper.GetDateTimeMilliseconds(long.Parse(modifiedTime)),
            DateTime.Now);

        // The site lookup runs before the channel lookup, so an unknown site is reported even when
        // the channel code is also unknown.
        await SetSiteCodeAsync(shopLinkedMallLogistics, siteCode).ConfigureAwait(false);
        await SetChannelCodeAsync(shopLinkedMallLogistics, channelCode).ConfigureAwait(false);

        return shopLinkedMallLogistics;
    }

    /// <summary>
    /// Replaces both the placeholder id and the code passed to the constructor with the stored
    /// site's values.
    /// </summary>
    private async Task SetSiteCodeAsync(LinkedMallLogistics linkedMallLogistics, string siteCode)
    {
        Sites? site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false);
        if (site == null)
        {
            throw new DataNotExistsErrorException("site");
        }
        linkedMallLogistics.SiteId = site.Id;
        linkedMallLogistics.SiteCode = site.Code;
    }

    private async Task SetChannelCodeAsync(LinkedMallLogistics linkedMallLogistics, string channelCode)
    {
        Channels? channel = await _channelRepository.FindAsync(x => x.Code == channelCode).ConfigureAwait(false);
        if (channel == null)
        {
            throw new DataNotExistsErrorException("channel");
        }
        linkedMallLogistics.ChannelId   = channel.Id;
        linkedMallLogistics.ChannelCode = channel.Code;
    }
}
