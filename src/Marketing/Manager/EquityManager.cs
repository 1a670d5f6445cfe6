/*
 * Creates equities and edits them, keeping each equity code unique within a site. CreateAsync
 * resolves the site by exact code, rejects a code already used on that site, and builds the equity
 * with a new Guid and the site's Id and code. UpdateAsync checks the new code against the other
 * equities of the same site, leaving out the one being edited, and then overwrites all six
 * editable fields. Both methods throw a plain Exception on failure and neither saves.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Marketing;
using QuaviNia.XTime.Shop.Marketing.Interface;
using QuaviNia.XTime.Site.Site;
using System.Linq;
namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    public class EquityManager: CustomDomainService
    {

        private readonly ISitesRepository _sitesRepository;
        private readonly IEquityRepository _equityRepository;

        public EquityManager(
            ISitesRepository sitesRepository,
            IEquityRepository equityRepository
            )
        {
            _sitesRepository = sitesRepository;
            _equityRepository = equityRepository;
        }

        /// <summary>
        /// 创建权益
        /// </summary>
        /// <param name="name">权益名称</param>
        /// <param name="code">权益编码</param>
        /// <param name="synopsis">权益简介</param>
        /// <param name="ico">权益图标</param>
        /// <param name="thumb">权益缩率图</param>
        /// <param name="config">json格式存储权益配置</param>
        public async Task<Equity> CreateAsync(string siteCode, string name, string code, string synopsis, string ico, string thumb, string config)
        {
            var site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode)).FirstOrDefault();

            if (site == null) throw new Exception("SiteCode不存在！");

            // The duplicate check runs only after the site is found, so an unknown site reports
            // the site error even when the code is also taken.
            var equityModel = (await _equityRepository.GetListAsync(x => x.Code == code && x.SiteCode == siteCode)).FirstOrDefault();

            if (equityModel != null) throw new Exception("Code已经存在！");

            return new Equity(GuidGenerator.Create(), site.Id, site.Code, name, code, synopsis, ico, thumb, config);

        }

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="name">权益名称</param>
        /// <param name="code">权益编码</param>
        /// <param name="synopsis">权益简介</param>
        /// <param name="ico">权益图标</param>
        /// <param name="thumb">权益缩率图</param>
        /// <param name="config">json格式存储权益配置</param>
        public async Task UpdateAsync(Equity equity, string name, string code, string synopsis, string ico, string thumb, string config)
        {
            // Excluding equity.Id lets an update keep its current code. The check uses the
            // equity's own stored site code, because this method cannot move an equity to another
            // site.
            var equityModel = (await _equityRepository.GetListAsync(x => x.Code == code && x.SiteCode == equity.SiteCode && x.Id != equity.Id)).FirstOrDefault();
            if (equityModel != null) throw new Exception("Code已经存在！");
            equity.Name = name;
            equity.Code = code;
            equity.Synopsis = synopsis;
            equity.ICO = ico;
            equity.Thumb = thumb;
            equity.Config = config;
        }
    }
}
