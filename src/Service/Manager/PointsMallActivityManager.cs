/*
 * Creates PointsMallActivity entities for a site resolved from its code and changes fields on
 * existing ones. The update methods only assign properties on the instance passed in and call no
 * repository, so persisting changes depends on the caller. Both update methods run synchronously
 * even though they return Task.
 */
using Microsoft.Extensions.Logging;
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Service.Manager
{
    public class PointsMallActivityManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;

        public PointsMallActivityManager(ISitesRepository sitesRepository)
        {
            _sitesRepository = sitesRepository;
        }

        public async Task<PointsMallActivity> CreateAsync(
          string siteCode,
          string name, DateTime startTime, DateTime endTime, bool isDirectBuy, int limitCount, Status status)
        {
            // Takes the first site whose Code matches, and throws a plain Exception when no site
            // has this code.
            Sites site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode).ConfigureAwait(false)).FirstOrDefault();
            if (site == null) throw new System.Exception("SiteCode不存在！");

            // Returns the unsaved entity with a generated id and the site's Id and Code; the
            // times, limit and status are passed through unchecked.
            return new PointsMallActivity(
                GuidGenerator.Create(),
                site.Id,
                site.Code,
                name,
                startTime,
                endTime,
                isDirectBuy,
                limitCount,
                status);
        }

        /// <summary>
        /// Replaces all six editable fields together, so a caller that changes one field must pass
        /// the current values for the others.
        /// </summary>
        public async Task UpdateAsync(
          PointsMallActivity pointsMallActivity,
          string name, DateTime startTime, DateTime endTime, bool isDirectBuy, int limitCount, Status status)
        {
            pointsMallActivity.Name = name;
            pointsMallActivity.StartTime = startTime;
            pointsMallActivity.EndTime = endTime;
            pointsMallActivity.IsDirectBuy = isDirectBuy;
            pointsMallActivity.LimitCount = limitCount;
            pointsMallActivity.Status = status;
        }

        /// <summary>
        /// Changes only Status and leaves every other field as it is.
        /// </summary>
        public async Task UpdateStatus(PointsMallActivity pointsMallActivity, Status status)
        {
            pointsMallActivity.Status = status;
        }
    }
}
