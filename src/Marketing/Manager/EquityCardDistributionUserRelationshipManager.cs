/*
 * Works out the upline relationship rows to create when a user joins with another user's invite
 * code. CreateAsync checks, in turn, the site, the user, the invite code and the code's owner, and
 * throws BusinessException when any of them is missing. An invite code that belongs to the user
 * himself yields an empty list. Next it reads the inviter's active relationship with the lowest
 * layer. If there is none, one layer-1 row links the user to the inviter. If there is one, a
 * layer-1 row to the inviter and a layer-2 row to the inviter's inviter are built, unless that
 * would loop back to the user or the user already has an active upline. The rows are returned
 * unsaved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations;
using Microsoft.Extensions.Logging;

using Volo.Abp;
using Volo.Abp.Identity;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Marketing.Interface;
using QuaviNia.XTime.Site.Site;
using QuaviNia.XTime.Domain.Services;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    public class EquityCardDistributionUserRelationshipManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;
        private readonly IIdentityUserRepository _identityUserRepository;
        private readonly ILogger<EquityCardDistributionUserRelationshipManager> _logger;
        private readonly IEquityCardDistributionUserRelationshipRepository _equityCardDistributionUserRelationshipRepository;
        private readonly IEquityCardDistributionUserCodesRepository _equityCardDistributionUserCodesRepository;
        public EquityCardDistributionUserRelationshipManager(
            ISitesRepository sitesRepository
            , IIdentityUserRepository identityUserRepository
            , ILogger<EquityCardDistributionUserRelationshipManager> logger
            , IEquityCardDistributionUserRelationshipRepository equityCardDistributionUserRelationshipRepository
            , IEquityCardDistributionUserCodesRepository equityCardDistributionUserCodesRepository)
        {
            this._sitesRepository = sitesRepository;
            this._identityUserRepository = identityUserRepository;
            this._logger = logger;
            this._equityCardDistributionUserRelationshipRepository = equityCardDistributionUserRelationshipRepository;
            this._equityCardDistributionUserCodesRepository = equityCardDistributionUserCodesRepository;
        }

        public async Task<List<EquityCardDistributionUserRelationship>> CreateAsync([Required(ErrorMessage = "{0}不能为空。")][MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")][MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")] string siteCode, [Required(ErrorMessage = "{0}不能为空。")] Guid userId, [Required(ErrorMessage = "{0}不能为空。")] string inviteCode)
        {
            _logger.LogInformation("关系绑定manager开始");

            List<EquityCardDistributionUserRelationship> relationshipList = new List<EquityCardDistributionUserRelationship>();

            // The site code is compared exactly as given, with no trimming, while the invite code
            // below is trimmed.
            var site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode).ConfigureAwait(false)).FirstOrDefault();
            if (site == null)
            {
                throw new BusinessException("siteCode 不存在");
            }
            var user = await _identityUserRepository.GetAsync(userId).ConfigureAwait(false);
            if (user == null)
            {
                _logger.LogInformation("userId 不存在");
                throw new BusinessException("userId 不存在");
            }
            // The invite code is trimmed before the lookup. The user who owns the first matching
            // code becomes the inviter.
            var inviterCodes = (await _equityCardDistributionUserCodesRepository.GetListAsync(x => x.Code == inviteCode.Trim()).ConfigureAwait(false)).FirstOrDefault();
            if (inviterCodes == null)
            {
                _logger.LogInformation("invitCode 不存在");
                throw new BusinessException("invitCode 不存在");
            }
            // Using one's own code is not treated as an error. It is logged and the empty list is
            // returned, so nothing gets bound.
            if (inviterCodes.UserId == userId)
            {
                _logger.LogInformation("邀请者为本人");
                return relationshipList;
            }
            var inviter = await _identityUserRepository.GetAsync(inviterCodes.UserId).ConfigureAwait(false);
            if (inviter == null)
            {
                throw new BusinessException("inviter 不存在");
            }
            // The lookups below run synchronously on this queryable through FirstOrDefault and
            // Count.
            var relationQueryable = await _equityCardDistributionUserRelationshipRepository.GetQueryableAsync().ConfigureAwait(false);
            //第一级关系
            _logger.LogInformation($"查询第一级{userId}");
            // Only rows with Normal status count. Ordering by Layer picks the inviter's nearest
            // upline, so a layer-1 row wins over a layer-2 row. The InviterId found here is
            // therefore the inviter's direct inviter.
            var upFirstLayerRelation = relationQueryable.Where(x => x.UserId == inviter.Id && x.Status == EquityCardDistributionUserRelationshipStatus.Normal).OrderBy(x => x.Layer).FirstOrDefault();
            if (upFirstLayerRelation != null)
            {
                _logger.LogInformation($"关系绑定：userid:{upFirstLayerRelation.UserId},InviterId:{upFirstLayerRelation.InviterId}");

                // This row's UserId is the inviter, who is already known to differ from the user.
                // The InviterId test is the one that matters: if the user is the inviter's own
                // direct upline, binding would close a loop, so the list stays empty.
                if (upFirstLayerRelation.InviterId != userId && upFirstLayerRelation.UserId != userId)
                {
                    // Goes one layer higher, to the upline of the inviter's inviter. If that
                    // person is the user, binding would form a three-step loop, so it is skipped
                    // as well.
                    var upOneLayerRelation = relationQueryable.Where(x => x.UserId == upFirstLayerRelation.InviterId && x.Status == EquityCardDistributionUserRelationshipStatus.Normal).OrderBy(x => x.Layer).FirstOrDefault();
                    if (upOneLayerRelation == null || upOneLayerRelation.InviterId != userId)
                    {
                        _logger.LogInformation($"关系绑定upOneLayerRelation:{upOneLayerRelation == null}");

                        // The user is bound only while not yet bound under anyone. A user who
                        // already has an upline is left as is, and the list comes back empty.
                        int invitedCount = relationQueryable.Where(x => x.UserId == userId && x.Status == EquityCardDistributionUserRelationshipStatus.Normal).Count();
                        if (invitedCount == 0)
                        {
                            _logger.LogInformation($"关系绑定InvitedCount:{invitedCount}");


                            // The layer-1 row links the user to the direct inviter.
                            relationshipList.Add(new EquityCardDistributionUserRelationship(
                                 GuidGenerator.Create(),
                                 site.Id,
                                 site.Code,
                                 user.Id,
                                 user.Name,
                                 inviter.Id,
                                 inviter.Name,
                                 1,
                                 false,
                                 EquityCardDistributionUserRelationshipStatus.Normal
                                ));
                            // The layer-2 row names the inviter's own inviter, taken from the
                            // inviter's row. For example, if C invited B and B now invites A, A
                            // gets a layer-1 row naming B and a layer-2 row naming C.
                            relationshipList.Add(new EquityCardDistributionUserRelationship(
                                GuidGenerator.Create(),
                                site.Id,
                                site.Code,
                                user.Id,
                                user.Name,
                                upFirstLayerRelation.InviterId,
                                upFirstLayerRelation.InviterName,
                                2,
                                false,
                                EquityCardDistributionUserRelationshipStatus.Normal
                                ));
                        }
                    }
                }
            }
            else
            {
                // The inviter has no active upline, so only the single layer-1 row is built.
                relationshipList.Add(new EquityCardDistributionUserRelationship(
                 GuidGenerator.Create(),
                 site.Id,
                 site.Code,
                 user.Id,
                 user.Name,
                 inviter.Id,
                 inviter.Name,
                 1,
                 false,
                 EquityCardDistributionUserRelationshipStatus.Normal
                ));
            }
            // The list is empty when the user used his own code, when a loop was found, or when
            // the user already has an active upline. Callers should treat an empty list as nothing
            // to insert.
            return relationshipList;
        }


        public async Task SetStatus(EquityCardDistributionUserRelationship relationship, EquityCardDistributionUserRelationshipStatus status)
        {
            // Integers cast to the enum that match no member throw ArgumentException, and the
            // status is left unchanged.
            bool check = System.Enum.IsDefined(typeof(EquityCardDistributionUserRelationshipStatus), status);
            if (!check)
            {
                throw new ArgumentException("{0}类型不正确。", nameof(status));
            }
            relationship.Status = status;
        }
    }
}
