/*
 * Creates distribution levels for a site and sets their fields one at a time. CreateAsync builds
 * the level with an empty site Id and the config already serialized to JSON, then calls the
 * setters in order. SetSiteCode resolves the site first so that SetName can check name uniqueness
 * within levels.SiteCode. The remaining setters store synopsis, sort, card colour and image,
 * config and icon. The isDefault flag is set only through the constructor. The level is returned
 * unsaved.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Helper;
using QuaviNia.XTime.Shop.Marketing.Config;
using QuaviNia.XTime.Shop.Marketing.Interface;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    /// <summary>
    /// 等级管理
    /// </summary>
    public class EquityCardDistributionLevelManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;
        private readonly IEquityCardDistributionLevelsRepository _equityCardLevelsRepository;
        public EquityCardDistributionLevelManager(ISitesRepository sitesRepository,
            IEquityCardDistributionLevelsRepository equityCardLevelsRepository)
        {
            _sitesRepository = sitesRepository;
            _equityCardLevelsRepository= equityCardLevelsRepository;
        }
        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="siteCode"></param>
        /// <param name="name"></param>      
        /// <param name="synopsis"></param>    
        /// <param name="isDefault"></param>
        /// <param name="iCO"></param>       
        /// <param name="cardBackGroundColor"></param>
        /// <param name="cardBackGroundImage"></param>
        /// <param name="config"></param>
        /// <param name="sort"></param>
        /// <returns></returns>
        public async Task<EquityCardDistributionLevels> CreateAsync(string siteCode,
            string name,
            string synopsis,         
            bool isDefault,
            string iCO,         
            string cardBackGroundColor,
            string cardBackGroundImage,
            DistributionLevelConfig config,
            int sort)
        {

            // Config is serialized here and again by SetConfig below. The second serialization
            // only matters when config is null, because SetConfig then leaves the constructor's
            // value in place.
            var levels = new EquityCardDistributionLevels(GuidGenerator.Create(), Guid.Empty, siteCode, name,
                synopsis, isDefault, iCO,  cardBackGroundColor, cardBackGroundImage,JsonHelper.SerializeObject(config), sort);
            await SetSiteCode(levels, siteCode).ConfigureAwait(false);
            await SetName(levels, name, levels.SiteCode).ConfigureAwait(false);
            await SetSynopsis(levels, synopsis).ConfigureAwait(false);
            await SetSort(levels, sort).ConfigureAwait(false);
            await SetCardBackGroundColor(levels, cardBackGroundColor).ConfigureAwait(false);
            await SetCardBackGroundImage(levels, cardBackGroundImage).ConfigureAwait(false);
            await SetConfig(levels, config).ConfigureAwait(false);
            await SetICO(levels, iCO).ConfigureAwait(false);
            return levels;
        }
        internal async Task SetSiteCode([Required(ErrorMessage = "{0}不能为空。")]
        EquityCardDistributionLevels levels,
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        string siteCode)
        {

            // The code is trimmed for the lookup, and the stored site's Code and Id are written
            // back.
            var site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode.Trim()).ConfigureAwait(false)).FirstOrDefault();
            if (site == null)
            {
                throw new Exception($"{nameof(siteCode)}不存在。");
            }
            levels.SiteCode = site.Code;
            levels.SiteId = site.Id;
        }
          public async Task SetName([Required(ErrorMessage = "{0}不能为空。")]
        EquityCardDistributionLevels levels,
       [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        string name,
       [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        string siteCode)
        {


            // The level's own Id is excluded inside the query itself. Any other level in the site
            // with the same trimmed name is therefore found, even if this level also matches.
            var levleModel = await _equityCardLevelsRepository.FindAsync(x => x.Name == name.Trim() 
            && x.SiteCode == siteCode && x.Id != levels.Id).ConfigureAwait(false);
            if (levleModel != null)
            {
                throw new Exception($"{nameof(name)}已经存在。");
            }

            levels.Name = name.Trim();
        }
       

        public async Task SetCardBackGroundColor([Required(ErrorMessage = "{0}不能为空。")]
        EquityCardDistributionLevels levels,
       string cardBackGroundColor)
        {

            // Colour and image strings are stored as given, with no format check.
            levels.CardBackGroundColor = cardBackGroundColor;
        }
          public async Task SetCardBackGroundImage([Required(ErrorMessage = "{0}不能为空。")]
        EquityCardDistributionLevels levels,
       string cardBackGroundImage)
        {

            levels.CardBackGroundImage = cardBackGroundImage;
        }

        public async Task SetConfig([Required(ErrorMessage = "{0}不能为空。")]
        EquityCardDistributionLevels levels,
       DistributionLevelConfig config)
        {
            try
            {
                 // A null config leaves Config as it was.
                 if (config!=null)
                {
                    levels.Config = JsonHelper.SerializeObject(config);
                }
            }
            catch (Exception)
            {

                // Any exception thrown during serialization is replaced by this ArgumentException.
                throw new ArgumentException("config 格式不正确!");
            }
        }
        public async Task SetICO([Required(ErrorMessage = "{0}不能为空。")]
        EquityCardDistributionLevels levels,
        string ico)
        {
            // The icon string is stored as given.
            levels.ICO = ico;
        }
        public async Task SetSynopsis([Required(ErrorMessage = "{0}不能为空。")]
        EquityCardDistributionLevels levels,
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        string synopsis)
        {
            levels.Synopsis = synopsis;
        }
        public async Task SetSort([Required(ErrorMessage = "{0}不能为空。")]
        EquityCardDistributionLevels levels,
        int sort)
        {

            // Any int is accepted as the sort value.
            levels.Sort = sort;


        }

    }
}
