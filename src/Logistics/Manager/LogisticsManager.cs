/*
 * Creates and edits Logistics entities under two rules: the site code must match an existing site,
 * and the logistics code must not be used by any other logistics record. CreateAsync builds the
 * entity, then resolves the site and checks the code; UpdateAsync checks the code before it
 * changes the other fields. Neither method saves the entity, so the caller must insert or update
 * it in the repository.
 */
using QuaviNia.XTime.Domain.Services;
using Volo.Abp;
using QuaviNia.XTime.Site.Site;
using System;
using Volo.Abp.Domain.Repositories;
using System.Threading.Tasks;
using System.Linq;

namespace QuaviNia.XTime.Shop.Logistics.Manager
{
    /// <summary>
    /// 物流管理器
    /// </summary>
    public class LogisticsManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;
        private readonly ILogisticsRepository _logisticsRepository;
        public LogisticsManager(ISitesRepository sitesRepository, ILogisticsRepository logisticsRepository)
        {
            _sitesRepository = sitesRepository;
            _logisticsRepository = logisticsRepository;
        }
        /// <summary>
        /// 生成物流信息
        /// </summary>
        /// <returns></returns>
        public async Task<Logistics> CreateAsync(string name, string code, string snopisys,string siteCode,int sort)
        {
            // The site id starts as Guid.Empty and is replaced by SetSiteCode; if either check
            // throws, the half-built entity is dropped and nothing is returned.
            var result = new Logistics(GuidGenerator.Create(), name, code, snopisys, Guid.Empty, siteCode, sort);
            //设置站点编码
            await SetSiteCode(result, siteCode).ConfigureAwait(false);
            await SetCode(result, code).ConfigureAwait(false);
            return result;
        }
        /// <summary>
        /// 设置站点编码
        /// </summary>
        /// <param name="logistics"></param>
        /// <param name="siteCode"></param>
        /// <returns></returns>
        internal async Task SetSiteCode(Logistics logistics,string siteCode)
        {
            // Takes the first site whose code matches; if none matches, ArgumentException is
            // thrown and the entity keeps its previous site fields.
            var site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode).ConfigureAwait(false)).FirstOrDefault();
            if (site == null) throw new ArgumentException("SiteCode不存在！");
            logistics.SiteCode = site.Code;
            logistics.SiteId = site.Id;
        }

        /// <summary>
        /// 设置编码
        /// </summary>
        /// <param name="logistics"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public async Task SetCode(Logistics logistics, string code)
        {
            // Excluding the entity's own Id lets an update keep its current code, while any other
            // record with the same code makes the call fail.
            var logisticsModel = (await _logisticsRepository.GetListAsync(s => s.Code == code && s.Id != logistics.Id).ConfigureAwait(false)).FirstOrDefault();
            if (logisticsModel != null)
            {
                throw new ArgumentException("编码已存在！");
            }
            logistics.Code = code;
        }
        /// <summary>
        /// 更新物流信息
        /// </summary>
        /// <param name="logistics"></param>
        /// <param name="name"></param>
        /// <param name="code"></param>
        /// <param name="snopisys"></param>
        /// <param name="sort"></param>
        /// <returns></returns>
        public async Task UpdateAsync(Logistics logistics,string name, string code, string snopisys, int sort)
        {
            // The code is checked first, so a duplicate code leaves name, description and sort
            // unchanged.
            await SetCode(logistics, code).ConfigureAwait(false);
            logistics.Name = name;
            logistics.Snopisys = snopisys;
            logistics.Sort = sort;
        }
    }
}
