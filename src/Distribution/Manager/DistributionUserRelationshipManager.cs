/*
 * Works out the inviter records for a user who signs up with an invite code, at most two levels
 * above them. It resolves the site, the user and the inviter behind the code. It then reads
 * enabled relationship records to find who invited the inviter, and to avoid loops where the user
 * would end up above themselves. The new records are only built and returned, nothing is saved
 * here, and an empty list means nothing should be bound.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Helper;
using QuaviNia.XTime.Shop.Distribution.Interface;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Site.Site;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Identity;

namespace QuaviNia.XTime.Shop.Distribution.Manager
{
    /// <summary>
    /// 领域服务 DistributionUserRelationship
    /// </summary>
    public class DistributionUserRelationshipManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;
        private readonly IIdentityUserRepository _identityUserRepository;
        private readonly IDistributionUserRelationshipRepository _distributionUserRelationshipRepository;
        private readonly ILogger<DistributionUserRelationshipManager> _logger;
        private readonly IDistributionUserCodesRepository _distributionUserCodesRepository;

        public DistributionUserRelationshipManager(ISitesRepository sitesRepository, IIdentityUserRepository identityUserRepository, IDistributionUserRelationshipRepository distributionUserRelationshipRepository, ILogger<DistributionUserRelationshipManager> logger, IDistributionUserCodesRepository distributionUserCodesRepository)
        {
            _sitesRepository = sitesRepository;
            _identityUserRepository = identityUserRepository;
            _distributionUserRelationshipRepository = distributionUserRelationshipRepository;
            _logger = logger;
            _distributionUserCodesRepository = distributionUserCodesRepository;
        }

        /// <summary>
        /// 绑定用户关系（三角绑定原则）
        /// </summary>
        /// <param name="siteCode"></param>
        /// <param name="userId"></param>
        /// <param name="inviteCode"></param>
        /// <returns></returns>
        public async Task<List<DistributionUserRelationship>> CreateAsync([Required(ErrorMessage = "{0}不能为空。")][MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")][MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")] string siteCode, [Required(ErrorMessage = "{0}不能为空。")] System.Guid userId, [Required(ErrorMessage = "{0}不能为空。")] string inviteCode)
        {
            _logger.LogInformation("关系绑定manager开始");
            var relationshipList = new List<DistributionUserRelationship>();

            // The site is looked up by exact code, and the first match supplies SiteId and
            // SiteCode for every new record.
            var sites = await _sitesRepository.GetListAsync(x => x.Code == siteCode).ConfigureAwait(false);
            var site = sites.FirstOrDefault();
            if (site == null)
            {
                throw new BusinessException("siteCode 不存在");
            }

            // 查询用户信息
            var user = await _identityUserRepository.GetAsync(userId).ConfigureAwait(false);
            if (user == null)
            {
                _logger.LogInformation("userId 不存在");
                throw new BusinessException("userId 不存在");
            }

            // 根据邀请码查询邀请者ID
            var inviterCodesList = await _distributionUserCodesRepository.GetListAsync(x => x.Code == inviteCode.Trim()).ConfigureAwait(false);
            // The code is trimmed before comparing, so spaces around the input still match a
            // stored code; the first match gives the inviter's user Id.
            var inviterCodes = inviterCodesList.FirstOrDefault();
            if (inviterCodes == null)
            {
                _logger.LogInformation("invitCode 不存在");
                throw new BusinessException("invitCode 不存在");
            }
            // Using one's own code is not an error: an empty list comes back and nothing is bound.
            if (inviterCodes.UserId == userId)
            {
                _logger.LogInformation("邀请者为本人");
                return relationshipList;
            }

            // 根据邀请人ID查询邀请者信息
            var inviter = await _identityUserRepository.GetAsync(inviterCodes.UserId).ConfigureAwait(false);
            if (inviter == null)
            {
                throw new BusinessException("inviter 不存在");
            }

            // Every later lookup shares this queryable and counts only records with Enable status.
            var relationQueryable = await _distributionUserRelationshipRepository.GetQueryableAsync().ConfigureAwait(false);

            // 查询第一级邀请记录
            _logger.LogInformation($"查询第一级{userId}");
            // This is the inviter's own enabled record with the lowest Layer, which points to
            // whoever invited the inviter directly; it is null when the inviter was never bound.
            var upFirstLayerRelation = relationQueryable.Where(x => x.UserId == inviter.Id && x.Status == EquityCardDistributionUserRelationshipStatus.Enable).OrderBy(x => x.Layer).FirstOrDefault();
            if (upFirstLayerRelation != null)
            {
                _logger.LogInformation($"关系绑定：userid:{upFirstLayerRelation.UserId},InviterId:{upFirstLayerRelation.InviterId}");
                //// 防止死循环
                if (upFirstLayerRelation.InviterId != userId && upFirstLayerRelation.UserId != userId)
                {
                    // 查询上层邀请记录
                    var upOneLayerRelation = relationQueryable.Where(x => x.UserId == upFirstLayerRelation.InviterId && x.Status == EquityCardDistributionUserRelationshipStatus.Enable).OrderBy(x => x.Layer).FirstOrDefault();
                    // Nothing is added when the inviter's inviter is the user, or when that
                    // person's own inviter is the user, so the user never gets bound below someone
                    // they sit above. Example: A invited B and B invited C; if A then uses C's
                    // code, C's record points to B and B's record points to A, so an empty list
                    // returns.
                    if (upOneLayerRelation == null || upOneLayerRelation.InviterId != userId)
                    {
                        _logger.LogInformation($"关系绑定upOneLayerRelation:{upOneLayerRelation == null}");
                        //// 查询当前用户是否已被其他用户邀请
                        var invitedCount = relationQueryable.Count(x => x.UserId == userId && x.Status == EquityCardDistributionUserRelationshipStatus.Enable);
                        // A user who already has an enabled record keeps it, and a second code
                        // adds nothing.
                        if (0 == invitedCount)
                        {
                            // The new user gets two records: layer 1 to the inviter and layer 2 to
                            // the inviter's own inviter. Example: A invited B, then C uses B's
                            // code, giving C to B at layer 1 and C to A at layer 2.
                            _logger.LogInformation($"关系绑定InvitedCount:{invitedCount}");
                            // 用户绑定邀请者
                            relationshipList.Add(new DistributionUserRelationship(GuidGenerator.Create(), site.Id, site.Code, user.Id, user.Name, inviter.Id, inviter.Name, 1, false, EquityCardDistributionUserRelationshipStatus.Enable));
                            relationshipList.Add(new DistributionUserRelationship(GuidGenerator.Create(), site.Id, site.Code, user.Id, user.Name, upFirstLayerRelation.InviterId, upFirstLayerRelation.InviterName, 2, false, EquityCardDistributionUserRelationshipStatus.Enable));
                        }
                    }
                }
            }
            else
            {
                // 第一个用户默认绑定、邀请者无任何关系
                relationshipList.Add(new DistributionUserRelationship(GuidGenerator.Create(), site.Id, site.Code, user.Id, user.Name, inviter.Id, inviter.Name, 1, false, EquityCardDistributionUserRelationshipStatus.Enable));
            }
            // The list holds one record when the inviter had no enabled record, two on a full
            // bind, and none when any guard stopped the bind.
            return relationshipList;
        }
    }
}
