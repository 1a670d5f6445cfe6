/*
 * Builds prize entries for a probability game after resolving the site code, and records one prize
 * being handed out by adjusting its counters. Nothing is saved here.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    /// <summary>
    /// 概率游戏奖品概率业务处理
    /// </summary>
    public class ProbabilityGamePrizesManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;
        public ProbabilityGamePrizesManager(ISitesRepository sitesRepository)
        {
            _sitesRepository = sitesRepository;
        }
        public async Task<ProbabilityGamePrizes> CreateAsync(string siteCode, Guid gameId, string name, string thumb, PrizeType type, Guid ? relateId,
            string relatedName, int pointCount, float capital, int count, float receiveCount, float remainingCount, float rate, int sort)
        {
            // Uses the first site that matches the code. If none matches, a plain Exception is
            // thrown.
            var site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode)
                .ConfigureAwait(false)).FirstOrDefault();
            if (site == null) throw new Exception("SiteCode不存在！");
            // Receive, remaining and rate values are stored as given. The id comes from
            // GuidGenerator.
            return new ProbabilityGamePrizes(GuidGenerator.Create(), site.Id, site.Code, gameId, name,
                thumb, type, relateId, relatedName, pointCount, capital, count, receiveCount, remainingCount, rate, sort);
        }
        /// <summary>
        /// Each call counts exactly one prize: with 3 received and 7 remaining, the entity ends at
        /// 4 and 6. Both counters are floats.
        /// </summary>
        public async Task UpdateCountAsync(ProbabilityGamePrizes probabilityGamePrizes)
        {
            probabilityGamePrizes.ReceiveCount = probabilityGamePrizes.ReceiveCount + 1;
            probabilityGamePrizes.RemainingCount = probabilityGamePrizes.RemainingCount - 1;
        }
    }
}
