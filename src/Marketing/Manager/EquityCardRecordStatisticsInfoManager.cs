/*
 * Builds equity card record statistics entities and ties each one to an existing site. CreateAsync
 * constructs the entity with a new Guid and Guid.Empty in the second position. It then awaits
 * SetSiteCode, which looks up the site by its trimmed code and copies the site's stored code and
 * Id onto the entity. An unknown code throws a BusinessException. Nothing is saved here, and the
 * caller persists the returned entity.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp;
using QuaviNia.XTime.Domain.Services;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    /// <summary>
    /// 权益卡记录统计业务
    /// </summary>
    public class EquityCardRecordStatisticsInfoManager : CustomDomainService
    {

        private readonly Site.Site.ISitesRepository _sitesRepository;

        public EquityCardRecordStatisticsInfoManager(Site.Site.ISitesRepository sitesRepository
            )
        {
            _sitesRepository = sitesRepository;
        }

        /// <summary>
        /// 创建权益卡信息
        /// </summary>
        /// <param name="siteCode">站点编码</param>
        /// <param name="recordId">权益卡记录Id</param>
        /// <param name="equityCardId">权益卡Id </param>
        /// <param name="inviterId">邀请人Id</param>
        /// <param name="distributionGroupId">分销组Id</param>
        /// <param name="layer">层级</param>
        /// <param name="commission">佣金</param>
        /// <param name="invitedBonus">单次拉新奖励</param>
        /// <param name="levelBonus">团队裂变奖</param>
        public async Task<EquityCardRecordStatisticsInfo> CreateAsync(string siteCode, Guid recordId, Guid equityCardId, Guid? inviterId, Guid? distributionGroupId, int layer, decimal commission, decimal invitedBonus, decimal levelBonus)
        {
            // SiteId is set only by the SetSiteCode call below, so the entity must not be used if
            // that call throws.
            var info = new EquityCardRecordStatisticsInfo(GuidGenerator.Create(), Guid.Empty, siteCode, recordId, equityCardId, inviterId, distributionGroupId, layer, commission, invitedBonus, levelBonus);

            await SetSiteCode(info, siteCode).ConfigureAwait(false); return info;
        }





        internal async Task SetSiteCode([Required(ErrorMessage = "{0}不能为空。")] EquityCardRecordStatisticsInfo info, [Required(ErrorMessage = "{0}不能为空。"), MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。"), MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")] string siteCode)
        {
            // The code is trimmed before matching, so " ab1 " finds the site stored as "ab1".
            var site = (await _sitesRepository.GetQueryableAsync()).Where(x => x.Code == siteCode.Trim()).FirstOrDefault();
            if (site == null)
            {
                throw new BusinessException(message: "siteCode不存在。");
            }
            // The site's stored code is copied rather than the argument, so the entity never keeps
            // the caller's surrounding whitespace.
            info.SiteCode = site.Code;
            info.SiteId = site.Id;
        }





    }
}
