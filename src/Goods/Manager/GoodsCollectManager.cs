/*
 * Creates a goods collect record for a user from the goods and SKU details passed in. It then
 * resolves the site code and the channel code against their repositories and writes the Id and
 * Code it finds onto the record. The site is checked first, and an unknown code throws
 * DataNotExistsErrorException. The record is returned without being saved.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Helper;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Goods.Manager
{
    public class GoodsCollectManager:CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;
        private readonly IChannelsRepository _channelRepository;
        public GoodsCollectManager(ISitesRepository sitesRepository, IChannelsRepository channelRepository) {
            _sitesRepository = sitesRepository;
            _channelRepository = channelRepository;
        }
        public async Task<GoodsCollect> CreateAsync(
            string siteCode,string channelCode,Guid userId
            , Guid goodsId,string goodsCode,string goodsName
            , Guid skuId,string skuCode, string skuName
            , decimal skuPrice, string skuThumb, string title
            , string specifications
            )
        {
            
            // SiteId and ChannelId start as Guid.Empty and the time as local DateTime.Now; the two
            // lookups below overwrite the ids and codes.
            var shopAfterSalesOrderGoods = new GoodsCollect(GuidGenerator.Create(), Guid.Empty, siteCode, Guid.Empty, channelCode, userId, goodsId, goodsCode, goodsName, skuId, skuCode, skuName, skuPrice, skuThumb, title, specifications, DateTime.Now);
            await SetSiteCodeAsync( shopAfterSalesOrderGoods, siteCode).ConfigureAwait(false);
            await SetChannelCodeAsync(shopAfterSalesOrderGoods, channelCode).ConfigureAwait(false);
            return shopAfterSalesOrderGoods;
        }

        private async Task SetSiteCodeAsync(GoodsCollect goodsCollect, string siteCode)
        {
            // Matches on Code; FindAsync yields null when no site has that code, which leads to
            // the exception.
            var site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false);
            if (site == null)
            {
                throw new DataNotExistsErrorException(nameof(site));
            }

            goodsCollect.SiteId = site.Id;
            goodsCollect.SiteCode = site.Code;
        }
        private async Task SetChannelCodeAsync(GoodsCollect goodsCollect, string channelCode)
        {
            // Runs only after the site lookup succeeds, so input with two bad codes reports the
            // site.
            var channel = await _channelRepository.FindAsync(x => x.Code == channelCode).ConfigureAwait(false);
            if (channel == null)
            {
                throw new DataNotExistsErrorException(nameof(channel));
            }

            goodsCollect.ChannelId = channel.Id;
            goodsCollect.ChannelCode = channel.Code;
        }
    }
}
