/*
 * Creates and updates per-user equity card statistics: invite count, direct and indirect
 * commissions, bonuses and total income. CreateAsync builds the entity and then awaits
 * SetSiteCode. SetSiteCode replaces the site code and sets the site Id from the stored site whose
 * code matches the trimmed argument, or throws a BusinessException when none matches.
 * UpdateInvitedInfoAsync overwrites all six totals with the values passed and does not add to
 * them, so callers must supply already accumulated totals. No method here saves the entity.
 */
using Microsoft.Extensions.Logging;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp;
using QuaviNia.XTime.Domain.Services;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    /// <summary>
    /// 权益卡用户统计业务 
    /// </summary>
    public class EquityCardUserStatisticsInfoManager : CustomDomainService
    {
        private readonly Site.Site.ISitesRepository _sitesRepository;

        public EquityCardUserStatisticsInfoManager(Site.Site.ISitesRepository sitesRepository)
        {
            _sitesRepository = sitesRepository;
        }


        /// <summary>
        /// 创建权益卡用户统计信息
        /// </summary>
        /// <param name="siteCode">站点Code</param>
        /// <param name="userId">用户Id</param>
        /// <param name="equityCardId">权益卡Id</param>
        /// <param name="totalInvitedCount">总邀请数</param>
        /// <param name="totalDirectInvitedCommission">总直接邀请佣金</param>
        /// <param name="totalIndirectInvitedCommission">总间接邀请佣金</param>
        /// <param name="totalInvitedBonus">总单次拉新奖励</param>
        /// <param name="totalLevelBonus">总团队裂变奖</param>
        /// <param name="totalIncome">总收入</param>
        public async Task<EquityCardUserStatisticsInfo> CreateAsync(string siteCode, Guid userId, Guid equityCardId, int totalInvitedCount, decimal totalDirectInvitedCommission, decimal totalIndirectInvitedCommission, decimal totalInvitedBonus, decimal totalLevelBonus, decimal totalIncome)
        {
            // The siteCode argument given to the constructor is later replaced by the site's
            // stored code, and SiteId is filled in by SetSiteCode.
            var userStatisticsInfo = new EquityCardUserStatisticsInfo(Guid.Empty, siteCode, userId, equityCardId, totalInvitedCount, totalDirectInvitedCommission, totalIndirectInvitedCommission, totalInvitedBonus, totalLevelBonus, totalIncome);

            await SetSiteCode(userStatisticsInfo, siteCode).ConfigureAwait(false);
            return userStatisticsInfo;
        }


        /// <summary>
        /// 更新邀请信息
        /// </summary>
        /// <param name="info">信息实体</param>
        /// <param name="totalInvitedCount">总邀请数</param>
        /// <param name="totalDirectInvitedCommission">总直接邀请佣金</param>
        /// <param name="totalIndirectInvitedCommission">总间接邀请佣金</param>
        /// <param name="totalInvitedBonus">总单次拉新奖励</param>
        /// <param name="totalLevelBonus">总团队裂变奖</param>
        /// <param name="totalIncome">总收入</param>
        public async Task UpdateInvitedInfoAsync(EquityCardUserStatisticsInfo info, int totalInvitedCount, decimal totalDirectInvitedCommission, decimal totalIndirectInvitedCommission, decimal totalInvitedBonus, decimal totalLevelBonus, decimal totalIncome)
        {
            // The values replace the stored totals rather than adding to them. For example, a
            // stored TotalInvitedCount of 5 updated with 6 ends at 6, not 11. TotalIncome is
            // stored as given and is not recomputed from the other amounts.
            info.TotalInvitedCount = totalInvitedCount;
            info.TotalDirectInvitedCommission = totalDirectInvitedCommission;
            info.TotalIndirectInvitedCommission = totalIndirectInvitedCommission;
            info.TotalInvitedBonus = totalInvitedBonus;
            info.TotalLevelBonus = totalLevelBonus;
            info.TotalIncome = totalIncome;
        }



        internal async Task SetSiteCode([Required(ErrorMessage = "{0}不能为空。")] EquityCardUserStatisticsInfo info, [Required(ErrorMessage = "{0}不能为空。"), MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。"), MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")] string siteCode)
        {
            // This uses a predicate list query rather than a queryable, so matching sites are
            // loaded before FirstOrDefault picks one. The code is trimmed before it is compared.
            var site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode.Trim())).FirstOrDefault();
            if (site == null)
            {
                throw new BusinessException(message: "siteCode不存在。");
            }
            info.SiteCode = site.Code;
            info.SiteId = site.Id;
        }








    }
}
