/*
 * Creates and edits marketing configurations while keeping at most one configuration per marketing
 * type. Both paths count existing rows of the requested type across the whole repository, not per
 * site or channel, and refuse a duplicate. Creation also resolves the site and channel codes to
 * their entities through the private lookups. Results are returned unsaved for the caller to
 * persist.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    /// <summary>
    /// 营销活动业务处理
    /// </summary>
    public class MarketingConfigManager : CustomDomainService
    {
        private readonly IMarketingConfigRepository _marketingConfigRepository;
        private readonly IChannelsRepository _channelRepository;
        private readonly ISitesRepository _sitesRepository;
        public MarketingConfigManager(IMarketingConfigRepository marketingConfigRepository, IChannelsRepository channelRepository, ISitesRepository sitesRepository)
        {
            this._marketingConfigRepository = marketingConfigRepository;
            _channelRepository = channelRepository;
            _sitesRepository = sitesRepository;
        }
        public async Task<MarketingConfig> CreateAsync(string siteCode, string channelCode, string name, string synopsis, string thumbImg, string code, ShopMarketingType type, string model)
        {
            // Types are compared as ints. Any existing row of this type, in any site, blocks
            // creation.
            int marketingConfigCount = (await _marketingConfigRepository.GetQueryableAsync()
                .ConfigureAwait(false)).Count(x => (int)x.Type == (int)type);
            if (marketingConfigCount > 0)
            {
                throw new DataAlreadyExistsErrorException("marketingConfigCount");
            }
            // The uniqueness check runs before the site and channel lookups, so a duplicate type
            // is reported even when the codes are also wrong.
            var site = await this.GetSiteAsync(siteCode).ConfigureAwait(false);
            var channel = await this.GetChannelAsync(channelCode).ConfigureAwait(false);
            return new MarketingConfig(Guid.NewGuid(), site.Id, site.Code, channel.Id, channel.Code, name, synopsis, thumbImg, code, type, model);
        }
        public async Task<MarketingConfig> UpdateAsync(Guid id, string name, string synopsis, string thumbImg, string code, ShopMarketingType type, string model)
        {
            var marketingConfig = await this._marketingConfigRepository.FindAsync(x => x.Id == id)
                .ConfigureAwait(false);
            if (marketingConfig == null)
            {
                throw new DataNotExistsErrorException("marketingConfig");
            }
            // The count is only rechecked when the type changes. With the same type, the count
            // would include the record itself and always fail.
            if (marketingConfig.Type != type)
            {
                // Example: changing a config from type A to type B throws if any config of type B
                // already exists.
                int marketingConfigCount = (await _marketingConfigRepository.GetQueryableAsync()
                .ConfigureAwait(false)).Count(x => (int)x.Type == (int)type);
                if (marketingConfigCount > 0)
                {
                    throw new DataAlreadyExistsErrorException("marketingConfigCount");
                }
            }
            marketingConfig.Name = name;
            marketingConfig.Synopsis = synopsis;
            marketingConfig.ThumbImg = thumbImg;
            marketingConfig.Code = code;
            marketingConfig.Type = type;
            marketingConfig.Model = model;
            return marketingConfig;
        }
        /// <summary>
        /// Called by CreateAsync. Throws DataNotExistsErrorException when no site has the code.
        /// </summary>
        private async Task<Sites> GetSiteAsync(string siteCode)
        {
            var site = await _sitesRepository.FindAsync(x => x.Code == siteCode)
                .ConfigureAwait(false);
            if (site == null) { throw new DataNotExistsErrorException("site"); }
            return site;
        }
        /// <summary>
        /// Called by CreateAsync after the site lookup succeeds. An unknown channel code throws
        /// DataNotExistsErrorException.
        /// </summary>
        private async Task<Channels> GetChannelAsync(string channelCode)
        {
            var channel = await this._channelRepository.FindAsync(x => x.Code == channelCode).ConfigureAwait(false);
            if (channel == null) { throw new DataNotExistsErrorException("channel"); }
            return channel;
        }
    }
}
