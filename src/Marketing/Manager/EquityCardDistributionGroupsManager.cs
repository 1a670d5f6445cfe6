/*
 * Creates and edits distribution groups, keeping each group's name and code unique within its
 * site. CreateAsync builds the group with an empty site Id, then SetSiteCode resolves the site and
 * replaces SiteCode and SiteId. Only after that do SetName and SetCode run their per-site
 * duplicate checks against groups.SiteCode. The other setters store synopsis, status and sort, and
 * status is checked against the enum. UpdateNameAsync loads a group by Id and renames it under the
 * same uniqueness rule. No method saves the group.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Marketing.Interface;
using QuaviNia.XTime.Site.Site;
using static System.Net.Mime.MediaTypeNames;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    /// <summary>
    /// 分销分组管理
    /// </summary>
    public class EquityCardDistributionGroupsManager : CustomDomainService
    {
        private readonly IEquityCardDistributionGroupsRepository _groupsRepository;
        private readonly ISitesRepository _sitesRepository;
        public EquityCardDistributionGroupsManager(IEquityCardDistributionGroupsRepository groupsRepository,
            ISitesRepository sitesRepository)
        {
            _groupsRepository = groupsRepository;
            _sitesRepository = sitesRepository;

        }
        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="siteCode"></param>
        /// <param name="name"></param>
        /// <param name="synopsis"></param>
        /// <param name="code"></param>
        /// <param name="sort"></param> 
        /// <param name="status"></param>
        /// <returns></returns>
        public async Task<EquityCardDistributionGroups> CreateAsync(string siteCode,
            string name,
            string synopsis,
            string code,
            int sort,          
            Status status)
        {
            try
            {
                // The constructor receives the raw values, which the setter calls below then
                // validate and overwrite.
                var groups = new EquityCardDistributionGroups(GuidGenerator.Create(), Guid.Empty, siteCode, name, synopsis, code,
                     sort, status);
                await SetSiteCode(groups, siteCode).ConfigureAwait(false);
                // groups.SiteCode is read here, after SetSiteCode, so the name and code checks use
                // the site code as stored for the site rather than the caller's possibly untrimmed
                // input.
                await SetName(groups, name, groups.SiteCode).ConfigureAwait(false);
                await SetCode(groups, code, groups.SiteCode).ConfigureAwait(false);
                await SetSynopsis(groups, synopsis).ConfigureAwait(false);
                await SetStatus(groups, status).ConfigureAwait(false);
                await SetSort(groups, sort).ConfigureAwait(false);

                return groups;
            }
            catch (Exception)
            {
                // Rethrows the original exception unchanged, so callers see whichever setter
                // failed.
                throw;
            }
        }

        internal async Task SetSiteCode([Required(ErrorMessage = "{0}不能为空。")]
      EquityCardDistributionGroups group,
      [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
      string siteCode)
        {

            // The code is trimmed for the lookup. A missing site throws a plain Exception.
            var site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode.Trim()).ConfigureAwait(false)).FirstOrDefault();
            if (site == null)
            {
                throw new Exception($"{nameof(siteCode)}不存在。");
            }
            group.SiteCode = site.Code;
            group.SiteId = site.Id;
        }
        public async Task SetName([Required(ErrorMessage = "{0}不能为空。")]
        EquityCardDistributionGroups group,
       [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        string name,
       [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        string siteCode)
        {

            // Name must be unique within the site; the group itself is excluded so re-saving the
            // same name passes. The trimmed name is compared and stored.
            var groupModel = await _groupsRepository.FindAsync(x => x.Name == name.Trim() && x.SiteCode == siteCode).ConfigureAwait(false);
            if (groupModel != null && groupModel.Id != group.Id)
            {
                throw new Exception($"{nameof(name)}已经存在。");
            }

            group.Name = name.Trim();
        }


        public async Task SetCode([Required(ErrorMessage = "{0}不能为空。")]
        EquityCardDistributionGroups group,
       [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        string code,
       [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        string siteCode)
        {

            // Same rule as the name: unique per site, own Id excluded, trimmed.
            var groupModel = await _groupsRepository.FindAsync(x => x.Code == code.Trim() && x.SiteCode == siteCode).ConfigureAwait(false);
            if (groupModel != null && groupModel.Id != group.Id)
            {
                throw new Exception($"{nameof(code)}已经存在。");
            }
            group.Code = code.Trim();
        }

        public async Task SetSynopsis([Required(ErrorMessage = "{0}不能为空。")]
        EquityCardDistributionGroups group,
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        string synopsis)
        {
            // Stored as given, without trimming or a uniqueness check.
            group.Synopsis = synopsis;
        }
        public async Task SetSort([Required(ErrorMessage = "{0}不能为空。")]
        EquityCardDistributionGroups group,
        int sort)
        {

            // Any int is accepted, including zero and negatives.
            group.Sort = sort;


        }
        public async Task SetStatus([Required(ErrorMessage = "{0}不能为空。")]
        EquityCardDistributionGroups group,
        Status status)
        {
            // IsDefined fails for numeric values outside the declared members, such as (Status)42.
            var check = System.Enum.IsDefined(typeof(Status), status);
            if (!check)
            {
                throw new Exception($"{nameof(status)}类型不正确。");
            }
            group.Status = status;
        }

        public async Task<EquityCardDistributionGroups> UpdateNameAsync(Guid id, 
            string name)
        {
            // Throws if no group has this Id. The duplicate check that follows is scoped to the
            // loaded group's own site.
            var group = await _groupsRepository.FindAsync(x => x.Id == id).ConfigureAwait(false);
            if (group == null)
            {
                throw new Exception($"{nameof(name)}不存在。");
            }

            var groupModel = await _groupsRepository.FindAsync(x => x.Name == name.Trim() && x.SiteCode == group.SiteCode).ConfigureAwait(false);
            if (groupModel != null && groupModel.Id != group.Id)
            {
                throw new Exception($"{nameof(name)}已经存在。");
            }

            // Only the name changes, and the returned entity is not saved here.
            group.Name = name.Trim();
            return group;

        }
        
    }
}
