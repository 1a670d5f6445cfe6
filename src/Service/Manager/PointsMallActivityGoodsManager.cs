/*
 * Builds PointsMallActivityGoods entities for a site found by its code, and lowers an entity's
 * remaining count by one. Neither method calls a repository for the goods, so inserting a new
 * entity or saving the lowered count is left to the caller.
 */
using Microsoft.Extensions.Logging;
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Service.Manager
{
    public class PointsMallActivityGoodsManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;

        public PointsMallActivityGoodsManager(ISitesRepository sitesRepository)
        {
            _sitesRepository = sitesRepository;
        }

        public async Task<PointsMallActivityGoods> CreateAsync(
          string siteCode,
          Guid activityId, Guid goodsId, string goodsName, Guid skuId, string skuName, int releaseCount, int remainderCount, int points, decimal money)
        {
            // Loads the sites whose Code equals siteCode and takes the first. If there is none, a
            // plain Exception is thrown before anything is built.
            Sites site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode).ConfigureAwait(false)).FirstOrDefault();
            if (site == null) throw new System.Exception("SiteCode不存在！");

            // The new id comes from the inherited GuidGenerator, and the stored site Id and Code
            // come from the loaded site, not from the siteCode argument.
            return new PointsMallActivityGoods(
                GuidGenerator.Create(),
                site.Id,
                site.Code,
                activityId,
                goodsId,
                goodsName,
                skuId,
                skuName,
                releaseCount,
                remainderCount,
                points,
                money);
        }

        /// <summary>
        /// Subtracts one in memory, for example 5 becomes 4, with no bound checked. Nothing is
        /// awaited, so the returned task is already complete.
        /// </summary>
        public async Task UpdateRemainderCount(PointsMallActivityGoods pointsMallActivityGoods)
        {
            pointsMallActivityGoods.RemainderCount = pointsMallActivityGoods.RemainderCount - 1;
        }
    }
}
