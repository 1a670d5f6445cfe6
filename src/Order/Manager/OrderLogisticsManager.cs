/*
 * Records logistics details for an order. CreateAsync resolves the site from its code, throwing a
 * plain Exception if none matches, and builds an OrderLogistics with a new id.
 * UpdateShopOrderLogisticsInfo replaces the LogisticsInfo text in memory only.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Order.Manager
{
    public class OrderLogisticsManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;

        public OrderLogisticsManager(ISitesRepository sitesRepository)
        {
            _sitesRepository = sitesRepository;
        }

        public async Task<OrderLogistics> CreateAsync(string siteCode,
            Guid orderId,
            string orderNo,
            Guid logisticsId,
            string logisticsName,
            string logisticsCode,
            string logisticsNo,
            string logisticsInfo)
        {
            var site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false);
            if (site == null) throw new Exception("Site 不存在!");

            // The logistics id, name, code, number and info are stored as passed. Nothing here
            // checks them against a logistics record.
            return new OrderLogistics(GuidGenerator.Create(),
                                     site.Id,
                                     siteCode,
                                     orderId,
                                     orderNo,
                                     logisticsId,
                                     logisticsName,
                                     logisticsCode,
                                     logisticsNo,
                                     logisticsInfo);
        }


        /// <summary>
        /// Overwrites LogisticsInfo wholesale rather than appending. It has no await, so it
        /// completes synchronously without saving.
        /// </summary>
        public async Task UpdateShopOrderLogisticsInfo(OrderLogistics orderLogistics, string LogisticsInfo)
        {
            orderLogistics.LogisticsInfo = LogisticsInfo;
        }
    }
}
