/*
 * Creates, updates and copies activity pages for a site and channel, resolving the site and
 * channel by code and keeping each page's code unique within its site. CreateAsync and UpdateAsync
 * both pass the code through SetCode, which trims it and rejects a code already held by another
 * page of the same site. CopyAsync reuses CreateAsync with a suffixed name and code. Every method
 * builds or changes the entity in memory and returns it without inserting or updating it through a
 * repository, so saving is left to the caller.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    /// <summary>
    /// 活动页面
    /// </summary>
    public class ActivityPageManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;
        private readonly IChannelsRepository _channelRepository;
        private readonly IActivityPageRepository _activityPageRepository;
        public ActivityPageManager(ISitesRepository sitesRepository, IChannelsRepository channelRepository, IActivityPageRepository activityPageRepository)
        {
            _sitesRepository = sitesRepository;
            _channelRepository = channelRepository;
            _activityPageRepository = activityPageRepository;
        }
        /// <summary>
        /// The site is looked up by the exact, untrimmed code and the channel by its code, and a
        /// plain Exception is thrown if either is missing. The page is built with an empty code and
        /// gets its code only from SetCode, so a clashing code throws before any entity is
        /// returned.
        /// </summary>
        public async Task<ActivityPage> CreateAsync(string siteCode,
            string channelCode,
            string name,
            string thumb,
            string synopsis,
            string code,
            string config,
            Status status,
            ActivityPageType type,
            int sort)
        {

            var site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode).ConfigureAwait(false)).FirstOrDefault();
            if (site == null)
            {
                throw new Exception("SiteCode不存在！");
            }
            var channel = await _channelRepository.FindAsync(x => x.Code == channelCode).ConfigureAwait(false);
            if (channel == null)
            {
                throw new Exception("ChannelCode 不存在!");
            }
            var shopActivityPage = new ActivityPage(GuidGenerator.Create(), site.Id, site.Code, channel.Id, channel.Code, name,
                thumb, synopsis, string.Empty, config, status, type, sort);
            await SetCode(shopActivityPage, code, siteCode).ConfigureAwait(false);
            return shopActivityPage;
        }
        public async Task UpdateAsync(ActivityPage activityPage, string name,
            string thumb,
            string synopsis,
            string code,
            string config,
            Status status,
            ActivityPageType type,
            int sort)
        {
            activityPage.Name = name;
            activityPage.Thumb = thumb;
            activityPage.Synopsis = synopsis;
            // SetCode runs after name, thumb and synopsis are assigned. If it throws for a
            // duplicate code, those three fields have already changed on the entity while config,
            // status, type and sort have not.
            await SetCode(activityPage, code, activityPage.SiteCode).ConfigureAwait(false);
            activityPage.Config = config;
            activityPage.Status = status;
            activityPage.Type = type;
            activityPage.Sort = sort;
        }
        public async Task UpdateStatus(ActivityPage activityPage, Status status)
        {
            // Any Status value is stored as given, with no check.
            activityPage.Status = status;
        }
        public async Task SetCode(ActivityPage activityPage, string code,string siteCode)
        {
            // Compares and stores the trimmed code, so " abc" is checked and saved as "abc".
            var shopActivityPageModel = (await _activityPageRepository.GetListAsync(x => x.Code == code.Trim() && x.SiteCode == siteCode).ConfigureAwait(false)).FirstOrDefault();
            // A match with the same Id is the page itself, so saving a page with its unchanged
            // code passes. Only the first match is examined.
            if (shopActivityPageModel != null && shopActivityPageModel.Id != activityPage.Id)
            {
                throw new Exception($"{nameof(code)}已经存在。");
            }
            // A null code can never be stored, because Trim throws NullReferenceException on null.
            activityPage.Code = code.Trim();

        }
        /// <summary>
        /// Suffixes avoid the name and code clash: name and code both get a "_20240101140509"-style
        /// full timestamp, so two copies in the same second fail the code check.
        /// </summary>
        public async Task<ActivityPage> CopyAsync(ActivityPage activityPage) 
        {
            // Thumb, synopsis, config, status, type and sort are copied unchanged. The site and
            // channel codes are looked up again, so copying throws if either no longer exists.
            var newShopActivityPage = await CreateAsync(activityPage.SiteCode, activityPage.ChannelCode,
                activityPage.Name + "_" + DateTime.Now.ToString("yyyyMMddHHmmss"),
                activityPage.Thumb, activityPage.Synopsis,
                activityPage.Code + "_" + DateTime.Now.ToString("yyyyMMddHHmmss"),
                activityPage.Config, activityPage.Status, activityPage.Type, activityPage.Sort).ConfigureAwait(false);
            return newShopActivityPage;
        }
    }
}
