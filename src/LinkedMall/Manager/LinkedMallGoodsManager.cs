/*
 * Turns LinkedMall item data into a LinkedMallGoods entity. It first derives a display price range
 * by dividing a list of integer prices by 100. It then builds the entity with placeholder site and
 * channel values, fills them by looking up their codes, maps the category string and casts the
 * status. The lookups throw DataNotExistsErrorException when a code has no match, so an unknown
 * site or channel yields no entity. The entity is returned unsaved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.LinkedMall.Manager;

public class LinkedMallGoodsManager : CustomDomainService
{
    private readonly ISitesRepository _sitesRepository;
    private readonly IChannelsRepository _channelRepository;
    public LinkedMallGoodsManager(
        ISitesRepository sitesRepository,
        IChannelsRepository channelRepository
        )
    { 
        _sitesRepository = sitesRepository;
        _channelRepository   = channelRepository;
    }
    public async Task<LinkedMallGoods> CreateAsync(
        string siteCode,
        string channelCode,
        string distributionMallId,
        string lmItemId,
        long? itemId,
        string itemTitle,
        long? categoryId,
        string categoryIds,
        string lmItemCategory,
        int? status,
        int? quantity,
        bool? hasQuantity,
        List<long?> priceList,
        string mainPicUrl
        )
    {
        // Min and Max over long? skip nulls. If the list is empty or holds only nulls they return
        // null and the decimal casts below throw, so at least one non-null price is required.
        long? minPrice= priceList.Min();
        long? maxPrice  = priceList.Max();

        decimal min = Math.Round((decimal)minPrice!/100,2);
        decimal max = Math.Round((decimal)maxPrice!/100,2);

        string scope;
        // For example, prices 1999 and 2999 give min 19.99 and max 29.99, so scope is
        // "19.99~29.99", while a single price of 1999 gives "19.99". decimal.ToString follows the
        // current culture's separator.
        if(minPrice == maxPrice)
        {
            scope = min.ToString();
        }
        else
        {
            scope = $"{min}~{max}";
        }

        // Site and channel start as Guid.Empty and empty strings, category as EDT and status as
        // None, and the calls below overwrite them. A missing itemId, categoryId or quantity
        // becomes 0, and a missing hasQuantity becomes true.
        LinkedMallGoods shopLinkedMallGoods = new LinkedMallGoods(
            GuidGenerator.Create(),
            Guid.Empty,
            string.Empty,
            Guid.Empty,
            string.Empty,
            distributionMallId,
            lmItemId,
            itemId??0,
            categoryId??0,
            categoryIds,
            CategoryType.EDT,
            ItemStatus.None,
            quantity??0,
            hasQuantity??true,
            scope,
            itemTitle,
            mainPicUrl,
            DateTime.Now
            );

        // The site is resolved before the channel, so when both codes are unknown the error names
        // the site.
        await SetSiteCodeAsync(shopLinkedMallGoods, siteCode).ConfigureAwait(false);
        await SetChannelCodeAsync(shopLinkedMallGoods, channelCode).ConfigureAwait(false);
        await SetCategory(shopLinkedMallGoods, lmItemCategory).ConfigureAwait(false);
        await SetStatus(shopLinkedMallGoods, status).ConfigureAwait(false);

        return shopLinkedMallGoods;
    }

    /// <summary>
    /// status must be non-null, because Nullable.Value throws InvalidOperationException otherwise.
    /// The integer is cast with no range check, so a value outside ItemStatus is stored as is.
    /// </summary>
    private async Task SetStatus(LinkedMallGoods linkedMallGoods, int? status)
    {
        linkedMallGoods.ItemStatus = (ItemStatus)status.Value;
    }

    /// <summary>
    /// A null or unrecognised category string falls to the default branch and gives EDT, the same
    /// as "entity".
    /// </summary>
    private async Task SetCategory(LinkedMallGoods linkedMallGoods,string lmItemCategory)
    {
        switch (lmItemCategory)
        {
            case "entity":
                linkedMallGoods.Category = CategoryType.EDT;
                break;
            case "aliComBenifit":
                linkedMallGoods.Category = CategoryType.BSI;
                break;
            case "movieTicket":
                linkedMallGoods.Category = CategoryType.MVT;
                break;
            default:
                linkedMallGoods.Category = CategoryType.EDT;
                break;
        }
    }

    /// <summary>
    /// Copies Id and Code from the stored site record, so the entity keeps the repository's code
    /// rather than the argument text.
    /// </summary>
    private async Task SetSiteCodeAsync(LinkedMallGoods goodsCollect, string siteCode)
    {
        Sites? site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false);
        if (site == null)
        {
            throw new DataNotExistsErrorException("site");
        }
        goodsCollect.SiteId = site.Id;
        goodsCollect.SiteCode = site.Code;
    }

    private async Task SetChannelCodeAsync(LinkedMallGoods goodsCollect, string channelCode)
    {
        Channels? channel = await _channelRepository.FindAsync(x => x.Code == channelCode).ConfigureAwait(false);
        if (channel == null)
        {
            throw new DataNotExistsErrorException("channel");
        }
        goodsCollect.ChannelId = channel.Id;
        goodsCollect.ChannelCode = channel.Code;
    }
}
