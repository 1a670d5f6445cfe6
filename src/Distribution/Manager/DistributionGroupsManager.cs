/*
 * Builds and validates distribution groups. CreateAsync constructs a group for the current tenant
 * with an empty site Id, then runs the setters in a fixed order. SetSiteCode resolves the site by
 * its trimmed code and copies that site's Id and code; SetName and SetCode then check uniqueness
 * against the resolved code, so site resolution has to come first. Name and code are trimmed and
 * must be unique per site, and the group's own record is ignored so the same setters also work for
 * edits. The returned group is not inserted, so the caller persists it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;

using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Distribution.Interface;
using QuaviNia.XTime.Site.Site;


namespace QuaviNia.XTime.Shop.Distribution.Manager
{
    public class DistributionGroupsManager : CustomDomainService 
    {
        /// <summary>
        /// Repository used for the name and code uniqueness lookups.
        /// </summary>
        private readonly IDistributionGroupsRepository _groupsRepository;
        /// <summary>
        /// Repository used to resolve a site code into the site's Id and stored code.
        /// </summary>
        private readonly ISitesRepository _sitesRepository;

        public DistributionGroupsManager(
             IDistributionGroupsRepository groupsRepository,
            ISitesRepository sitesRepository
            )
        {
            _groupsRepository = groupsRepository;
            _sitesRepository = sitesRepository;
        }

        /// <summary>
        /// A null synopsis is accepted and stored as null by SetSynopsis, replacing the
        /// empty-string default.
        /// </summary>
        public async Task<DistributionGroups> CreateAsync(
            string siteCode,
            string name,
            string? synopsis,
            string code,
            int sort,
            Status status)
        {
            try
            {
                // CurrentTenant.Id is null outside a tenant context, which makes the group
                // host-level.
                DistributionGroups groups = new DistributionGroups(GuidGenerator.Create(),
                    CurrentTenant.Id,
                    Guid.Empty,
                    siteCode,
                    name,
                    synopsis,
                    code,
                    sort,
                    status,
                    false
                   );
                // Must run before SetName and SetCode, because they compare against
                // groups.SiteCode, the site's stored code, rather than the raw argument, which may
                // carry surrounding spaces.
                await SetSiteCode(groups, siteCode).ConfigureAwait(false);
                await SetName(groups, name, groups.SiteCode).ConfigureAwait(false);
                await SetCode(groups, code, groups.SiteCode).ConfigureAwait(false);
                await SetSynopsis(groups, synopsis).ConfigureAwait(false);
                await SetStatus(groups, status).ConfigureAwait(false);
                await SetSort(groups, sort).ConfigureAwait(false);
                return groups;

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 设置站点识别码
        /// </summary>
        /// <param name="group"></param>
        /// <param name="siteCode"></param>
        /// <returns></returns>
        internal async Task SetSiteCode([Required(ErrorMessage = "{0}不能为空。")] DistributionGroups group, [Required(ErrorMessage = "{0}不能为空。"),
            MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。"), MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")] string siteCode)
        {

            // Trims the code for the lookup and takes the first site returned; if several sites
            // share the code, whichever the repository returns first is used.
            var site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode.Trim()).ConfigureAwait(false)).FirstOrDefault();
            if (site == null)
            {
                // A plain Exception whose message starts with the parameter name.
                throw new Exception(string.Format("{0}不存在。", nameof(siteCode)));
            }
            // Stores the site's own code rather than the argument, so an input of " abc " is
            // stored as the site's "abc".
            group.SiteCode = site.Code;
            group.SiteId = site.Id;
        }


        /// <summary>
        /// 设置名称
        /// </summary>
        /// <param name="group"></param>
        /// <param name="name"></param>
        /// <param name="siteCode"></param>
        /// <exception cref="Exception"></exception>
        public async Task SetName([Required(ErrorMessage = "{0}不能为空。")] DistributionGroups group,
            [Required(ErrorMessage = "{0}不能为空。"), MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")] string name,
            [Required(ErrorMessage = "{0}不能为空。"),
            MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。"), MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")] string siteCode)
        {
            // The name is trimmed for the lookup and stored trimmed.
            var groupModel = await _groupsRepository.FindAsync(x => x.Name == name.Trim() && x.SiteCode == siteCode).ConfigureAwait(false);
            // A match with the same Id is the group itself, so saving a group under its current
            // name passes; a match that belongs to another group on the same site is rejected.
            if (groupModel != null && groupModel.Id != group.Id)
            {
                throw new Exception($"{nameof(name)}已经存在。");
            }
            // Trimmed, so "  VIP " is stored as "VIP", the same form the lookup compared against.
            group.Name = name.Trim();
        }


        /// <summary>
        /// 设置识别码
        /// </summary>
        /// <param name="group"></param>
        /// <param name="code"></param>
        /// <param name="siteCode"></param>
        /// <exception cref="Exception"></exception>
        public async Task SetCode([Required(ErrorMessage = "{0}不能为空。")] DistributionGroups group,
            [Required(ErrorMessage = "{0}不能为空。"), MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。"), MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")] string code,
            [Required(ErrorMessage = "{0}不能为空。"), MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。"), MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")] string siteCode)
        {

            // Code uniqueness is per site; the same code can exist on another site. As with the
            // name, the code is trimmed for the lookup and stored trimmed.
            var groupModel = await _groupsRepository.FindAsync(x => x.Code == code.Trim() && x.SiteCode == siteCode).ConfigureAwait(false);
            // Same rule as for the name: a duplicate code on the same site is rejected unless it
            // belongs to this group.
            if (groupModel != null && groupModel.Id != group.Id)
            {
                throw new Exception($"{nameof(code)}已经存在。");
            }
            group.Code = code.Trim();
        }

        /// <summary>
        /// 设置简介
        /// </summary>
        /// <param name="group"></param>
        /// <param name="synopsis"></param>
        public async Task SetSynopsis([Required(ErrorMessage = "{0}不能为空。")] DistributionGroups group, [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")] string synopsis)
        {
            // Stored untrimmed and without a uniqueness check; null is accepted as it is.
            group.Synopsis = synopsis;
        }
        /// <summary>
        /// 设置排序号
        /// </summary>
        /// <param name="group"></param>
        /// <param name="sort"></param>
        public async Task SetSort([Required(ErrorMessage = "{0}不能为空。")] DistributionGroups group, int sort)
        {
            group.Sort = sort;
        }

        /// <summary>
        /// 设置状态
        /// </summary>
        /// <param name="group"></param>
        /// <param name="status"></param>
        /// <exception cref="Exception"></exception>
        public async Task SetStatus([Required(ErrorMessage = "{0}不能为空。")] DistributionGroups group, Status status)
        {
            // Rejects integers cast to Status that match no named member; any defined member is
            // accepted.
            var check = System.Enum.IsDefined(typeof(Status), status);
            if (!check)
            {
                throw new Exception(string.Format("{0}类型不正确。", nameof(status)));
            }
            group.Status = status;
        }
    }
}
