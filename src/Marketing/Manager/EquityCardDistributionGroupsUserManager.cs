/*
 * Builds user memberships in distribution groups and moves them between groups. CreateAsync makes
 * one membership per user Id for a single group without reading the repository. UpdateGroupIdAsync
 * finds one existing membership by group and user and points it at another group. Neither method
 * saves its result.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Shop.Marketing.Interface;
using QuaviNia.XTime.Site.Site;
using static System.Net.Mime.MediaTypeNames;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    /// <summary>
    /// 分销分组用户管理
    /// </summary>
    public class EquityCardDistributionGroupsUserManager : CustomDomainService
    {
        private readonly IEquityCardDistributionUserGroupsRepository _userGroupsRepository;
        public EquityCardDistributionGroupsUserManager(IEquityCardDistributionUserGroupsRepository userGroupsRepository)
        {
            _userGroupsRepository = userGroupsRepository;

        }
        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="UserIds"></param>
        /// <param name="GroupId"></param> 
        /// <returns></returns>
        public async Task<List<EquityCardDistributionUserGroups>> CreateAsync(List<Guid> UserIds,
            Guid GroupId,
            Guid siteId,
            string siteCode
            )
        {
            var listGroup = new List<EquityCardDistributionUserGroups>();
            // Captured once so that every membership from one call shares the same timestamp.
            DateTime date=DateTime.Now;
            // An empty list yields an empty result, and a user Id listed twice yields two
            // memberships. Nothing is compared with existing rows.
            foreach (var item in UserIds)
            {
               
                listGroup.Add(new EquityCardDistributionUserGroups(GuidGenerator.Create(),
                  siteId,siteCode,item,GroupId,date));
            }
           
           
            return listGroup;
        }
        /// <summary>
        /// 变更分组
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="userId"></param>
        /// <param name="newGroupId"></param> 
        /// <returns></returns>
        public async Task<EquityCardDistributionUserGroups> UpdateGroupIdAsync(Guid groupId,
            Guid userId,
            Guid newGroupId
            )
        {
            // Finds the user's membership in the current group.
            var userGroups = await _userGroupsRepository.FindAsync(x => x.GroupId ==  groupId && x.UserId == userId
           ).ConfigureAwait(false);
            if(userGroups == null)
            {
                // Thrown when the user has no membership in the given group.
                throw new DataNotExistsErrorException(nameof(userGroups));
            }
            // newGroupId is assigned as given and is not looked up.
            userGroups.GroupId = newGroupId;
         
            return userGroups;
        }

    }
}
