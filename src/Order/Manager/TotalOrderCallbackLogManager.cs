/*
 * Builds callback log entities for a total order after resolving the site and channel codes to
 * their stored records, so each log carries both the id and the code of each. An unknown code
 * throws a plain Exception. The log is returned unsaved.
 */
using System;
using System.Linq;
using QuaviNia.XTime.Shop.Enum;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Validation;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Order.Manager
{
    /// <summary>
    /// 操作层
    /// </summary>
    public class TotalOrderCallbackLogManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;
        private readonly IChannelsRepository _channelRepository;

        public TotalOrderCallbackLogManager(ISitesRepository sitesRepository, IChannelsRepository channelRepository)
        {
            _sitesRepository = sitesRepository;
            _channelRepository = channelRepository;
        }

        public async Task<TotalOrderCallbackLog> CreateAsync(string siteCode, string channelCode, string streamMessageId, Guid totalOrderId, Guid orderId, Guid goodsId, Guid skuId, Guid userId, TotalOrderCallbackStatus status, string message)
        {
            // Loads every site whose code matches and takes the first, so more than one match does
            // not fail here. The channel lookup below uses FindAsync instead.
            var site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode).ConfigureAwait(false)).FirstOrDefault();
            if (site == null) throw new Exception("SiteCode不存在！");
            var channel =
                await _channelRepository.FindAsync(x => x.Code == channelCode).ConfigureAwait(false);
            if (channel == null) throw new Exception("ChannelCode 不存在!");
            // The id comes from the domain service's GuidGenerator and the time from local
            // DateTime.Now. The codes stored are read from the found site and channel records, not
            // taken from the arguments.
            return new TotalOrderCallbackLog(GuidGenerator.Create(), site.Id, site.Code, channel.Id, channel.Code,
                streamMessageId, totalOrderId, orderId, goodsId, skuId, userId, status, message, DateTime.Now);
        }
    }
}
