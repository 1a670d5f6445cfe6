/*
 * Creates price-adjustment log entries for an order. CreateAsync resolves the site from its code,
 * throwing a plain Exception if none matches, then builds an OrderAdjustPriceLog with a new id
 * from GuidGenerator and the given amounts.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Order.Manager
{
    public class OrderAdjustPriceLogManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;

        public OrderAdjustPriceLogManager(ISitesRepository sitesRepository)
        {
            _sitesRepository = sitesRepository;
        }

        public async Task<OrderAdjustPriceLog> CreateAsync(string siteCode, Guid orderId, string orderNo, decimal adjustBeforeMoney, decimal adjustMoney, Guid? createUser)
        {
            var site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false);
            if (site == null) throw new Exception("Site 不存在!");

            // Both the amount before adjustment and the adjustment amount are stored as passed.
            // Nothing here checks their sign or derives one from the other.
            return new OrderAdjustPriceLog(GuidGenerator.Create(),
                                           site.Id,
                                           siteCode,
                                           orderId,
                                           orderNo,
                                           adjustBeforeMoney,
                                           adjustMoney,
                                           createUser);
        }
    }
}
