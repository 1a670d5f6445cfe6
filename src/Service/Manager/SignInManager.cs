/*
 * Creates SignIn entities for a site resolved by its code and returns them without storing them.
 */
using Microsoft.Extensions.Logging;
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Service.Manager
{
    public class SignInManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;

        public SignInManager(ISitesRepository sitesRepository)
        {
            _sitesRepository = sitesRepository;
        }

        public async Task<SignIn> CreateAsync(
          string siteCode,
          Guid userId,
          SignInType type,
          DateTime date)
        {
            // A missing site code throws a plain Exception; otherwise the first matching site
            // supplies the Id and Code.
            Sites site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode).ConfigureAwait(false)).FirstOrDefault();
            if (site == null) throw new System.Exception("SiteCode不存在！");

            // The date argument becomes the entity's CreateTime, so the caller decides which time
            // is recorded.
            return new SignIn(
                GuidGenerator.Create(),
                site.Id,
                site.Code,
                userId,
                type,
                date);
        }
    }
}
