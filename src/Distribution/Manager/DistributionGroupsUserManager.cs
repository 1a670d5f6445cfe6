/*
 * Creates a user's membership in distribution groups and fills in its site, user, inviter and
 * group. CreateAsync starts from empty Guids with Status.Enable and review status AwaitingAudit.
 * It resolves the site from its trimmed code, then sets the user after checking that the user has
 * no membership yet. UpdateGroup and UpdateInviterUser assign the group and the inviter
 * afterwards, checking only that the group or the user exists. None of these methods save, so the
 * caller persists the entity.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Distribution.Interface;
using QuaviNia.XTime.Shop.User;
using QuaviNia.XTime.Site.Site;


namespace QuaviNia.XTime.Shop.Distribution.Manager
{
    public class DistributionGroupsUserManager : CustomDomainService 
    {
        private readonly IDistributionGroupsRepository _groupsRepository;
        private readonly ISitesRepository _sitesRepository;
        private readonly IDistributionUserGroupsRepository _userGroupsRepository;
        private readonly IUsersRepository _userRepository;

        public DistributionGroupsUserManager(
             IDistributionGroupsRepository groupsRepository,
        ISitesRepository sitesRepository,
            IDistributionUserGroupsRepository distributionUserGroupsRepository,
            IUsersRepository userRepository
            )
        {
            _groupsRepository = groupsRepository;
            _sitesRepository = sitesRepository;
            _userGroupsRepository = distributionUserGroupsRepository;
            _userRepository = userRepository;
        }

        public async Task<DistributionUserGroups> CreateAsync(string siteCode, Guid currentUserId)
        {
            try
            {
                // GroupId stays Guid.Empty until UpdateGroup runs, and InviterName starts as an
                // empty string with a null InviterId.
                DistributionUserGroups UserGroup = new DistributionUserGroups(GuidGenerator.Create(),
                    CurrentTenant.Id,
                    Guid.Empty,
                     siteCode,
                     Guid.Empty,
                     Guid.Empty,
                    DateTime.Now,
                    Status.Enable,
                    QuaviNia.XTime.Common.Enum.ReviewStatus.AwaitingAudit,
                     null,
                     string.Empty,
                    false
                   );
                // Runs first, so a missing site fails before the user check queries the membership
                // repository.
                await SetSiteCode(UserGroup, siteCode).ConfigureAwait(false);
                await SetUserId(UserGroup, currentUserId).ConfigureAwait(false);

                return UserGroup;

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 设置站点识别码
        /// </summary>
        /// <param name="userGroup"></param>
        /// <param name="siteCode"></param>
        /// <returns></returns>
        internal async Task SetSiteCode([Required(ErrorMessage = "{0}不能为空。")] DistributionUserGroups userGroup, [Required(ErrorMessage = "{0}不能为空。"),
            MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。"), MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")] string siteCode)
        {

            // Trims the code for the lookup and keeps the first match, in the same way as the
            // group manager resolves a site.
            var site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode.Trim()).ConfigureAwait(false)).FirstOrDefault();
            if (site == null)
            {
                throw new Exception(string.Format("{0}不存在。", nameof(siteCode)));
            }
            userGroup.SiteCode = site.Code;
            userGroup.SiteId = site.Id;
        }

        /// <summary>
        /// 设置用户
        /// </summary>
        /// <param name="userGroup"></param>
        /// <param name="currentUserId"></param>
        public async Task SetUserId([Required(ErrorMessage = "{0}不能为空。")] DistributionUserGroups userGroup, Guid currentUserId)
        {

            // Filters on UserId only, not on site, so an existing membership on any site in the
            // current tenant rejects the user; under ABP's soft-delete filter a deleted membership
            // does not count.
            var userGroupModel = await _userGroupsRepository.FindAsync(x => x.UserId == currentUserId).ConfigureAwait(false);
            if (userGroupModel != null)
            {
                // Thrown before UserId is assigned, so the entity keeps Guid.Empty as its user
                // when the check fails.
                throw new Exception(string.Format("{0}已经存在。", nameof(currentUserId)));
            }
            userGroup.UserId = currentUserId;
        }


        /// <summary>
        /// 设置邀请人
        /// </summary>
        /// <param name="distributionUserGroups"></param>
        /// <param name="InviterPhone"></param>
        /// <returns></returns>
        public async Task UpdateInviterUser(DistributionUserGroups distributionUserGroups, string InviterPhone)
        {
            // Compares the phone number exactly as given, without trimming, and takes the first
            // user found.
            var inviterUser = (await _userRepository.GetQueryableAsync().ConfigureAwait(false)).FirstOrDefault(x => x.PhoneNumber == InviterPhone);
            if (inviterUser == null)
            {
                throw new Exception(string.Format("{0}不存在。", nameof(InviterPhone)));
            }
            // Copies the inviter's name as it is now; a later change to that user's name does not
            // reach this record.
            distributionUserGroups.InviterId = inviterUser.Id;
            distributionUserGroups.InviterName = inviterUser.Name;
        }

        /// <summary>
        /// 设置分销组
        /// </summary>
        /// <param name="distributionUserGroups"></param>
        /// <param name="groupId"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public async Task UpdateGroup(DistributionUserGroups distributionUserGroups, Guid groupId)
        {
            // Checks only that a group with this Id exists; nothing else about the group, such as
            // its site or status, is compared.
            var groups = await _groupsRepository.FindAsync(x => x.Id == groupId).ConfigureAwait(false);

            if (groups == null)
            {
                throw new Exception(string.Format("{0}不存在。", nameof(groupId)));
            }
            // Stores the argument, which equals the Id of the group just found.
            distributionUserGroups.GroupId = groupId;
        }
    }
}
