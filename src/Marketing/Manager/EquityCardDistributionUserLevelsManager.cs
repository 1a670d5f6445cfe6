/*
 * Creates and updates the per-user distribution level records. CreateAsync builds a record from
 * the site code, the user and level ids and the current local time. It then overwrites the
 * record's site code and site id with those of the stored site found by the trimmed code.
 * UpdateDistributionLevel loads the record for a user and changes only its level id. Neither
 * method calls an insert or update on a repository, so the returned entity is left for the caller
 * to persist.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations;

using Volo.Abp;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Shop.Marketing.Interface;
using QuaviNia.XTime.Site.Site;
using QuaviNia.XTime.Domain.Services;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    public class EquityCardDistributionUserLevelsManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;
        private readonly IEquityCardDistributionUserLevelsRepository _distributionUserLevelsRepository;
        public EquityCardDistributionUserLevelsManager(
            ISitesRepository sitesRepository
            , IEquityCardDistributionUserLevelsRepository distributionUserLevelsRepository)
        {
            this._sitesRepository = sitesRepository;
            this._distributionUserLevelsRepository = distributionUserLevelsRepository;
        }

        public async Task<EquityCardDistributionUserLevels> CreateAsync(string siteCode, Guid userId, Guid distributionLevelId)
        {
            // The constructor receives Guid.Empty as the id and the raw siteCode. SetSiteCode then
            // replaces both site fields from the stored site, so an argument of " abc " ends up as
            // the stored "abc".
            EquityCardDistributionUserLevels level = new EquityCardDistributionUserLevels(Guid.Empty, siteCode, userId, distributionLevelId, DateTime.Now);
            await this.SetSiteCode(level, siteCode).ConfigureAwait(false);
            return level;
        }
        public async Task<EquityCardDistributionUserLevels> UpdateDistributionLevel(Guid userId, Guid distributionLevelId)
        {
            // Looks up the record by UserId only. If no record is found,
            // DataNotExistsErrorException is thrown and no record is created.
            EquityCardDistributionUserLevels levelModel = await _distributionUserLevelsRepository.FindAsync(x => x.UserId == userId).ConfigureAwait(false);
            if (levelModel == null)
            {
                throw new DataNotExistsErrorException(nameof(levelModel));
            }
            levelModel.DistributionLevelId = distributionLevelId;
            return levelModel;
        }
        internal async Task SetSiteCode([Required(ErrorMessage = "{0}不能为空。")] EquityCardDistributionUserLevels info, [Required(ErrorMessage = "{0}不能为空。")][MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")][MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")] string siteCode)
        {
            // The argument is trimmed before comparing, so surrounding spaces still match.
            // FirstOrDefault takes the first site whenever the query returns more than one.
            var site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode.Trim()).ConfigureAwait(false)).FirstOrDefault();
            if (site == null)
            {
                throw new BusinessException(message: $"{nameof(siteCode)}不存在。");
            }
            // Both values come from the stored site rather than from the argument, so the entity
            // carries the stored spelling of the code.
            info.SiteCode = site.Code;
            info.SiteId = site.Id;
        }
    }
}
