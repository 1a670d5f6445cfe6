/*
 * Creates SignInRules entities for a site resolved by its code. The entity comes back unsaved, and
 * the rule values are passed through unchecked.
 */
using Microsoft.Extensions.Logging;
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Service.Manager
{
    public class SignInRulesManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;

        public SignInRulesManager(ISitesRepository sitesRepository)
        {
            _sitesRepository = sitesRepository;
        }

        public async Task<SignInRules> CreateAsync(
          string siteCode,
          string name, string synopsis, int days, string signInPrizeConfig, int sort, bool isLoop)
        {
            // Uses the first site with a matching Code and throws a plain Exception when none
            // exists.
            Sites site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode).ConfigureAwait(false)).FirstOrDefault();
            if (site == null) throw new System.Exception("SiteCode不存在！");

            // Days and Sort reach the entity as given; the Range attributes on those properties
            // are not applied here.
            return new SignInRules(
                GuidGenerator.Create(),
                site.Id,
                site.Code,
                name,
                synopsis,
                days,
                signInPrizeConfig,
                sort,
                isLoop);
        }
    }
}
