/*
 * Builds UserLevels entities for a site and renames them; neither change is saved here.
 * CreateAsync looks up the site by its code and copies its id and code onto the new level, and
 * ChangeNameAsync ignores empty names.
 */
using Volo.Abp;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.User.Manager
{
    public class UserLevelManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;

        public UserLevelManager(ISitesRepository sitesRepository)
        {
            _sitesRepository = sitesRepository;
        }

        public async Task<UserLevels> CreateAsync(
            Guid id,
            string siteCode,
            string name,
            string synopsis,
            float minGrowthValue,
            float maxGrowthValue,
            bool isDefault,
            string ico,
            string cardBackGroundColor,
            string cardBackGroundImage,
            string rightsConfig,
            int sort)
        {
            // The true argument asks the repository to include details; a missing site raises
            // BusinessException before any level is built.
            var siteModel = await _sitesRepository.FindAsync(x => x.Code == siteCode, true).ConfigureAwait(false);
            if (siteModel == null)
            {
                throw new BusinessException("Site不存在");
            }

            // The caller supplies the id instead of it being generated here; growth bounds, the
            // default flag and the card styling are passed straight through.
            return new UserLevels(
                id,
                siteModel.Id,
                siteModel.Code,
                name,
                synopsis,
                minGrowthValue,
                maxGrowthValue,
                isDefault,
                ico,
                cardBackGroundColor,
                cardBackGroundImage,
                rightsConfig,
                sort);
        }

        public async Task ChangeNameAsync(UserLevels userLevels, string name)
        {
            // A null or empty name keeps the current name, but a whitespace-only name such as " "
            // is not empty and reaches SetName.
            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            userLevels.SetName(name);
        }
    }
}
