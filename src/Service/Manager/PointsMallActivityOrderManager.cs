/*
 * Creates PointsMallActivityOrder entities that tie an activity, an activity goods entry and an
 * order to a site found by code. The entity is returned without being stored.
 */
using Microsoft.Extensions.Logging;
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Service.Manager
{
    public class PointsMallActivityOrderManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;

        public PointsMallActivityOrderManager(ISitesRepository sitesRepository)
        {
            _sitesRepository = sitesRepository;
        }

        public async Task<PointsMallActivityOrder> CreateAsync(
          string siteCode,
          Guid activityId, Guid activityGoodsId, Guid orderId)
        {
            // Uses the first site with this code and throws a plain Exception when none exists;
            // the three ids are not checked against anything.
            Sites site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode).ConfigureAwait(false)).FirstOrDefault();
            if (site == null) throw new System.Exception("SiteCode不存在！");

            return new PointsMallActivityOrder(
                GuidGenerator.Create(),
                site.Id,
                site.Code,
                activityId,
                activityGoodsId,
                orderId);
        }
    }
}
