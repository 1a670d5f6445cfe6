/*
 * Builds the distribution accounting log entries for equity card sales, resolving the site from
 * its code and checking the accounting status against its enum. CreateAsync constructs the entry
 * with an empty site Id and then calls SetSiteCode and SetCalStatus in that order. These overwrite
 * the site fields with the stored site and reject undefined status values. The entry is returned
 * without being saved.
 */
using Microsoft.Extensions.Logging;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Helper;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Marketing.Config;
using QuaviNia.XTime.Shop.Marketing.Interface;
using QuaviNia.XTime.Site.Site;
using static System.Net.Mime.MediaTypeNames;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    /// <summary>
    /// 权益卡销售分销记账日志
    /// </summary>
    public class EquityCardDistributionCalLogManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;
       
        public EquityCardDistributionCalLogManager(ISitesRepository sitesRepository)
        {
            _sitesRepository = sitesRepository;
        }
        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="siteCode"></param>
        /// <param name="streamMessageId">消息ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="orderNo">订单号</param>
        /// <param name="recordId">订单记录Id</param>
        /// <param name="firstInvitedId">一级上级ID</param>
        /// <param name="secondInvitedId">二级上级ID</param>
        /// <param name="calStatus">记账状态</param>
        /// <param name="calMessage">记账信息</param>
        /// <returns></returns>
        public async Task<EquityCardDistributionCalLog> CreateAsync(string siteCode,
            string streamMessageId,            
            Guid userId,            
            string orderNo,
            Guid recordId,            
            Guid firstInvitedId,
            Guid secondInvitedId,
            TotalOrderCallbackStatus calStatus,
            string calMessage)
        {
           

            // SiteId starts as Guid.Empty and is overwritten by SetSiteCode. The log time is the
            // server's local DateTime.Now, not UTC.
            var levels = new EquityCardDistributionCalLog(
                GuidGenerator.Create(),
                Guid.Empty,
                siteCode,
                streamMessageId,
                userId,
                orderNo,
                recordId,
                firstInvitedId,
                secondInvitedId,
                calStatus,
                calMessage,
                DateTime.Now);
            // This runs before the status check, so an unknown site code throws a
            // BusinessException even when the status is also invalid.
            await SetSiteCode(levels, siteCode).ConfigureAwait(false);
            await SetCalStatus(levels, calStatus).ConfigureAwait(false);

            return levels;
        }
        internal async Task SetSiteCode([Required(ErrorMessage = "{0}不能为空。")]
        EquityCardDistributionCalLog calLog,
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        string siteCode)
        {

            // The code is trimmed for the lookup, and the stored site's own Code and Id are
            // written back. An input of " s01 " is therefore saved as the site's code as held in
            // the repository, not as typed.
            var site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode.Trim()).ConfigureAwait(false)).FirstOrDefault();
            if (site == null)
            {
                throw new BusinessException(message: $"{nameof(siteCode)}不存在。");
            }
            calLog.SiteCode = site.Code;
            calLog.SiteId = site.Id;
        }
        internal async Task SetCalStatus([Required(ErrorMessage = "{0}不能为空。")]
        EquityCardDistributionCalLog calLog,
            TotalOrderCallbackStatus calStatus)
        {
            // Enum.IsDefined rejects values cast from numbers that have no named member, for
            // example (TotalOrderCallbackStatus)999, so only declared statuses reach CalStatus.
            if (!System.Enum.IsDefined(typeof(TotalOrderCallbackStatus), calStatus))
            {
                throw new ArgumentException("{0}类型不正确。", "calStatus");
            }
            calLog.CalStatus = calStatus;
        }
    }
}
