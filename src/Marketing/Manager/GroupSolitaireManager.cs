/*
 * Creates group-buy activities and applies field changes to them. CreateAsync resolves the site by
 * exact code and builds the activity with a new Guid, the site's Id and code, and
 * Status.Effective. UpdateVisitCountAsync and UpdateJoinCountAsync add to their counters, and the
 * other update methods replace values. The update methods contain no await and finish
 * synchronously. Nothing is saved here, and the caller persists the entity.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Marketing;
using QuaviNia.XTime.Site.Site;
using System.Linq;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    /// <summary>
    /// 拼团业务
    /// </summary>
    public class GroupSolitaireManager: CustomDomainService
    {

        private readonly ISitesRepository _sitesRepository;

        public GroupSolitaireManager(
            ISitesRepository sitesRepository
            )
        {
            _sitesRepository = sitesRepository;
        }

        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="siteCode">站点</param>
        /// <param name="title">拼团标题</param>
        /// <param name="synopsis">拼团描述</param>
        /// <param name="images">拼团图片</param>
        /// <param name="startTime">活动开始时间</param>
        /// <param name="endTime">活动结束时间</param>
        /// <param name="distributionUserId">分销商Id</param>
        /// <param name="isPublic">是否公开</param>
        public async Task<GroupSolitaire> CreateAsync(string siteCode, string title, string synopsis, string images, DateTime startTime, DateTime endTime, Guid distributionUserId,bool isPublic)
        {
            var site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode)).FirstOrDefault();

            if (site == null) throw new Exception("SiteCode不存在！");

            // New activities start as Status.Effective. The start and end times are stored as
            // given, without being compared.
            return new GroupSolitaire(GuidGenerator.Create(), site.Id, site.Code, title, synopsis, images, startTime, endTime, 0, 0, distributionUserId, string.Empty, isPublic, Status.Effective);

        }

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="groupSolitaire">拼团实体</param>
        /// <param name="title">拼团标题</param>
        /// <param name="synopsis">拼团描述</param>
        /// <param name="images">拼团图片</param>
        /// <param name="startTime">活动开始时间</param>
        /// <param name="endTime">活动结束时间</param>
        /// <param name="isPublic">是否公开</param>
        public async Task UpdateAsync(GroupSolitaire groupSolitaire, string title, string synopsis, string images, DateTime startTime, DateTime endTime, bool isPublic)
        {
            // This replaces the six editable fields together. Counters, the order goods JSON and
            // the status are changed only through their own methods.
            groupSolitaire.Title = title;
            groupSolitaire.Synopsis = synopsis;
            groupSolitaire.Images = images;
            groupSolitaire.StartTime = startTime;
            groupSolitaire.EndTime = endTime;
            groupSolitaire.IsPublic = isPublic;
        }

        /// <summary>
        /// 修改是否公开
        /// </summary>
        /// <param name="groupSolitaire">拼团实体</param>
        /// <param name="isPublic">是否公开</param>
        public async Task UpdateIsPublicAsync(GroupSolitaire groupSolitaire, bool isPublic)
        {
            groupSolitaire.IsPublic = isPublic;
        }

        /// <summary>
        /// 修改访问数量
        /// </summary>
        public async Task UpdateVisitCountAsync(GroupSolitaire groupSolitaire)
        {
            // Each call adds exactly one visit, so a count of 41 becomes 42.
            groupSolitaire.VisitCount = groupSolitaire.VisitCount + 1;
        }


        /// <summary>
        /// 修改参与数量
        /// </summary>
        public async Task UpdateJoinCountAsync(GroupSolitaire groupSolitaire, int count)
        {
            // The count is added rather than assigned, so JoinCount 10 with count 3 becomes 13,
            // and a negative count lowers it.
            groupSolitaire.JoinCount = groupSolitaire.JoinCount + count;
        }

        /// <summary>
        /// 修改订单商品
        /// </summary>
        /// <param name="OrderGoodsJson">订单商品</param>
        public async Task UpdateOrderGoodsJsonAsync(GroupSolitaire groupSolitaire, string OrderGoodsJson)
        {
            // The stored JSON is replaced as a whole and is not parsed or checked here.
            groupSolitaire.OrderGoodsJson = OrderGoodsJson;
        }

        /// <summary>
        /// 修改状态
        /// </summary>
        public async Task UpdateStatusAsync(GroupSolitaire groupSolitaire, Status status)
        {
            // Any Status value is accepted; no transition rule is checked here.
            groupSolitaire.Status = status;
        }

    }
}
