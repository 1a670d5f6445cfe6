/*
 * Creates equity card record entities and changes their validity period. CreateAsync checks that
 * the site code resolves and then that the equity card Id resolves, throwing a BusinessException
 * at the first miss. It then builds the record with a new Guid, the site's Id and code, and the
 * card's stored Id and name. UpdateValidaTime hands the new times to the entity and returns a
 * completed task. Neither method saves anything, so persisting the record is left to the caller.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp;
using QuaviNia.XTime.Domain.Services;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    /// <summary>
    /// 权益卡记录业务
    /// </summary>
    public class EquityCardRecordsManager : CustomDomainService
    {
        private readonly Site.Site.ISitesRepository _sitesRepository;
        private readonly Volo.Abp.Identity.IIdentityUserRepository _identityUserRepository;
        private readonly Interface.IEquityCardsRepository _equityCardsRepository;
        private readonly Interface.IEquityCardRecordsRepository _equityCardRecordsRepository;
        public EquityCardRecordsManager(
            Site.Site.ISitesRepository sitesRepository,
            Volo.Abp.Identity.IIdentityUserRepository identityUserRepository,
            Interface.IEquityCardsRepository equityCardsRepository,
            Interface.IEquityCardRecordsRepository equityCardRecordsRepository
            )
        {
            _sitesRepository = sitesRepository;
            _identityUserRepository = identityUserRepository;
            _equityCardsRepository = equityCardsRepository;
            _equityCardRecordsRepository = equityCardRecordsRepository;
        }

        /// <summary>
        /// 创建权益卡记录
        /// </summary>
        /// <param name="siteCode">站点</param>
        /// <param name="userId">用户id</param>
        /// <param name="userName">用户姓名</param>
        /// <param name="equityCardId">权益卡id</param>
        /// <param name="validityStartTime">有效开始时间</param>
        /// <param name="validityEndTime">有效结束时间</param>
        /// <param name="config">配置项</param>
        /// <param name="remark">备注</param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="unionId">unionId</param>
        public async Task<EquityCardRecords> CreateAsync([Required(ErrorMessage = "{0}不能为空。"), MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。"), MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")] string siteCode, Guid userId, [Required(ErrorMessage = "{0}不能为空。"), MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")] string userName, Guid equityCardId, DateTime validityStartTime, DateTime validityEndTime, string config, string remark, [Required(ErrorMessage = "{0}不能为空。")] string orderNo, string unionId)
        {

            // Unlike the statistics managers, this lookup does not trim the code, so any
            // surrounding whitespace makes it miss and throw.
            var site = (await _sitesRepository.GetQueryableAsync()).Where(x => x.Code == siteCode).FirstOrDefault();

            if (site == null)
            {
                throw new BusinessException($"siteCode 不存在");
            }



            // The card is read so that its stored name can be copied into the record along with
            // its Id.
            var equityCards = (await _equityCardsRepository.GetQueryableAsync()).Where(x => x.Id == equityCardId).FirstOrDefault();
            if (equityCards == null)
            {
                throw new BusinessException($"equityCardId不存在");
            }

            // The validity times, config, remark, order number and union Id are passed through as
            // given; this method does not compare the start and end times.
            return new EquityCardRecords(GuidGenerator.Create(), site.Id, site.Code, userId, userName, equityCards.Id, equityCards.Name, validityStartTime, validityEndTime, config, remark, orderNo, unionId);

        }


        /// <summary>
        /// 修改权益卡有效时间
        /// </summary>
        public Task UpdateValidaTime(EquityCardRecords records, DateTime startTime, DateTime endTime)
        {
            // Any check on the times belongs to the entity's SetValidityTime. This method does no
            // asynchronous work and returns an already completed task.
            records.SetValidityTime(startTime, endTime);
            return Task.CompletedTask;
        }


    }
}
