/*
 * Builds game-play records for a probability game after resolving the site code, and updates
 * whether the prize was received. Nothing is saved here.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    public class ProbabilityGameRecordsManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;
        public ProbabilityGameRecordsManager(ISitesRepository sitesRepository)
        {
            _sitesRepository = sitesRepository;
        }

        public async Task<ProbabilityGameRecords> CreateAsync(string siteCode, Guid gameId, Guid userId, string userName, int deductionPointCount,
            int rewardPointCount, float rewardCapital, bool isWin, Guid prizeId, string prizeName, string remark, Guid ? relateId,
            string relatedName, PrizeType prizeType, PrizeReceiveStatus status, DateTime createDate)
        {
            // Takes the first site that matches the code. A missing site raises a plain Exception
            // with a message.
            var site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode)
                    .ConfigureAwait(false)).FirstOrDefault();
            if (site == null) throw new Exception("SiteCode不存在！");
            // createDate comes from the caller rather than from the clock. The id comes from
            // GuidGenerator.
            return new ProbabilityGameRecords(GuidGenerator.Create(), site.Id, site.Code, gameId, userId,  userName,  deductionPointCount, rewardPointCount,
                rewardCapital,  isWin,  prizeId, prizeName, remark, relateId,relatedName,  prizeType,  status,  createDate);
        }
        /// <summary>
        /// Changes only Status. The win flag, the prize and the reward fields keep their recorded
        /// values.
        /// </summary>
        public async Task UpdateReceiveStatusAsync(ProbabilityGameRecords probabilityGameRecords,PrizeReceiveStatus status)
        {
            probabilityGameRecords.Status = status;
        }
    }
}
