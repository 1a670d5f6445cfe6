using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Site.Site;
using System.Threading.Tasks;

namespace QuaviNia.XTime.Shop.Distribution.Manager
{
    /// <summary>
    /// 领域服务 DistributionLevels
    /// </summary>
    public class DistributionLevelsManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;

        public DistributionLevelsManager(ISitesRepository sitesRepository)
        {
            _sitesRepository = sitesRepository;
        }

        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="siteCode"></param>
        /// <param name="name"></param>
        /// <param name="synopsis"></param>
        /// <param name="isDefault"></param>
        /// <param name="iCO"></param>
        /// <param name="cardBackGroundColor"></param>
        /// <param name="cardBackGroundImage"></param>
        /// <param name="config"></param>
        /// <param name="sort"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public async Task<DistributionLevels> CreateAsync(string siteCode, string name, string synopsis, bool isDefault, string iCO, string cardBackGroundColor, string cardBackGroundImage,string config, int sort, Status status)
        {
            // The site is looked up by code and an exception is thrown if none matches. The entity
            // takes both Id and Code from the stored site record, not from the argument.
            var site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false) ?? throw new System.Exception("Site 不存在!");
            // The id comes from GuidGenerator. The level is only built here; the caller has to
            // insert it.
            return new DistributionLevels(GuidGenerator.Create(), site.Id, site.Code, name, synopsis, isDefault, iCO, cardBackGroundColor, cardBackGroundImage, config, sort, status);
        }

        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="distributionLevels"></param>
        /// <param name="name"></param>
        /// <param name="synopsis"></param>
        /// <param name="isDefault"></param>
        /// <param name="iCO"></param>
        /// <param name="cardBackGroundColor"></param>
        /// <param name="cardBackGroundImage"></param>
        /// <param name="config"></param>
        /// <param name="sort"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public async Task UpdateAsync(DistributionLevels distributionLevels, string name, string synopsis, bool isDefault, string iCO, string cardBackGroundColor, string cardBackGroundImage, string config, int sort, Status status)
        {
            // Every editable field is overwritten, including with null or empty values. SiteId and
            // SiteCode are never changed after creation.
            distributionLevels.Name = name;
            distributionLevels.Synopsis = synopsis;
            // Only this record's flag is set. Other levels of the same site keep their IsDefault
            // value, so keeping a single default is left to the caller.
            distributionLevels.IsDefault = isDefault;
            distributionLevels.ICO = iCO;
            distributionLevels.CardBackGroundColor = cardBackGroundColor;
            distributionLevels.CardBackGroundImage = cardBackGroundImage;
            distributionLevels.Config = config;
            distributionLevels.Sort = sort;
            distributionLevels.Status = status;
        }

        /// <summary>
        /// 修改状态
        /// </summary>
        /// <param name="distributionLevels"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public async Task UpdateStatusAsync(DistributionLevels distributionLevels, Status status)
        {
            // Changes the entity in memory only; the caller saves it.
            distributionLevels.Status = status;
        }

        /// <summary>
        /// 修改默认
        /// </summary>
        /// <param name="distributionLevels"></param>
        /// <param name="isDefault"></param>
        /// <returns></returns>
        public async Task UpdateIsDefaultAsync(DistributionLevels distributionLevels, bool isDefault)
        {
            // Sets the flag on this level alone; other levels are not touched.
            distributionLevels.IsDefault = isDefault;
        }
    }
}
