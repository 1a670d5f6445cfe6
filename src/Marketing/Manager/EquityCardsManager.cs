/*
 * Creates equity cards and changes their codes while keeping each card code unique within one
 * site. CreateAsync resolves the site by exact code, rejects a code that a card of that site
 * already uses, and builds the card with a new Guid, the site's Id and code, and every setting
 * passed in. SetCode repeats the uniqueness check but leaves the card itself out of it before
 * handing the code to the entity. Nothing is saved here, and the caller persists the card.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp;
using QuaviNia.XTime.Common.Enum;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{   /// <summary>
    /// 权益卡业务
    /// </summary>
    public class EquityCardsManager : CustomDomainService
    {

        private readonly ISitesRepository _sitesRepository;
        private readonly Volo.Abp.Identity.IIdentityUserRepository _identityUserRepository;
        private readonly Interface.IEquityCardsRepository _equityCardsRepository;
        private readonly Interface.IEquityCardRecordsRepository _equityCardRecordsRepository;
        public EquityCardsManager(
            ISitesRepository sitesRepository,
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
        /// 创建权益卡
        /// </summary>
        /// <param name="siteCode">站点Code</param>
        /// <param name="name">权益卡名称</param>
        /// <param name="code">权益卡编码</param>
        /// <param name="synopsis">权益卡简介</param>
        /// <param name="backGroundColor">权益卡背景颜色</param>
        /// <param name="backGroundImage">权益卡背景图片</param>
        /// <param name="backGroundType">权益卡背景类型</param>
        /// <param name="validityType">权益卡有效期类型 枚举</param>
        /// <param name="timeUnit">权益卡有效时间单位 枚举</param>
        /// <param name="validityCount">权益卡有效时间值</param>
        /// <param name="validityStartTime">权益卡天数有效时间开始</param>
        /// <param name="validityEndTime">权益卡天数有效值</param>
        /// <param name="serviceMobile">客服电话</param>
        /// <param name="config">json格式存储权益卡分佣配置</param>
        /// <param name="isCanShared">是否允许分享</param>
        /// <param name="agreement">权益卡说明</param>
        /// <param name="status">是否启用</param>
        /// <param name="stock">库存</param>
        /// <param name="getType">获取类型，单卡，还是会员卡</param>
        /// <param name="price">单卡获取价格</param>
        /// <param name="totalPayCount">购买数</param>
        /// <param name="totalPayMoney">累计消费金额</param>
        /// <param name="totalPoints">累计积分</param>
        /// <param name="limitCount">限制个数</param>
        /// <param name="targetUrl">目标地址url 跳转类型 10-200之间</param>
        /// <param name="isDistribution">是否参与分销</param>
        /// <param name="sort">排序</param>
        /// <param name="ico">图标</param>
        public async Task<EquityCards> CreateAsync([Required(ErrorMessage = "{0}不能为空。"), MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。"), MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")] string siteCode, [Required(ErrorMessage = "{0}不能为空。"), MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")] string name, [Required(ErrorMessage = "{0}不能为空。"), MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。"), MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")] string code, string synopsis, string backGroundColor, string backGroundImage, BackGroundType backGroundType, [Required(ErrorMessage = "{0}不能为空。")] ValidityType validityType, TimeUnit timeUnit, int validityCount, DateTime validityStartTime, DateTime validityEndTime, string serviceMobile, string config, bool isCanShared, string agreement, [Required(ErrorMessage = "{0}不能为空。")] Status status, int stock, [Required(ErrorMessage = "{0}不能为空。")] EquityCardGetType getType, decimal price, int totalPayCount, decimal totalPayMoney, int totalPoints, int limitCount, string targetUrl, bool isDistribution, int sort, string ico)
        {
            // The site code is matched exactly, without trimming. A missing site throws a plain
            // Exception, while SetCode throws a BusinessException for a duplicate code.
            var site = (await _sitesRepository.GetQueryableAsync()).Where(x => x.Code == siteCode).FirstOrDefault();

            if (site == null)
            {
                throw new Exception("SiteCode不存在");
            }


            // Uniqueness is scoped per site. Code "vip01" can exist on two different sites, but a
            // second "vip01" on the same site throws.
            var equityCards = (await _equityCardsRepository.GetQueryableAsync()).Where(x => x.Code == code && x.SiteCode == siteCode).FirstOrDefault();

            if (equityCards != null)
            {
                throw new Exception("Code已经存在");
            }
            // Stock, purchase count, spending total and points come from the arguments rather than
            // starting at zero, so the caller sets the initial counters.
            return new EquityCards(GuidGenerator.Create(), site.Id, site.Code, name, code, synopsis, backGroundColor, backGroundImage, backGroundType, validityType, timeUnit, validityCount, validityStartTime, validityEndTime, serviceMobile, config, isCanShared, agreement, status, stock, getType, price, totalPayCount, totalPayMoney, totalPoints, limitCount, targetUrl, isDistribution, sort, ico);
        }


        /// <summary>
        /// Changes a card's code only if no other card of the same site uses it. A duplicate throws
        /// a BusinessException and leaves the card unchanged.
        /// </summary>
        public async Task SetCode([Required] EquityCards equityCards, [Required(ErrorMessage = "{0}不能为空。"), MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。"), MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")] string code)
        {
            // The card's own Id is excluded, so setting a card to the code it already has passes.
            var checkResult = (await _equityCardsRepository.GetQueryableAsync()).Where(x => x.Code == code && x.SiteCode == equityCards.SiteCode && x.Id != equityCards.Id).FirstOrDefault();
            // The first match is enough to block the change.
            if (checkResult != null)
            {
                throw new BusinessException("code已经存在");
            }

            // The code is set only after the check passes, and the change is not saved here.
            equityCards.SetCode(code);
        }






    }
}
