/*
 * Links orders to a group-buy activity and records whether each link has been synchronised.
 * CreateAsync resolves the site by exact code and builds the link with a new Guid, the site's Id
 * and code, and false as its last argument. UpdateIsSynchronousAsync sets the flag directly.
 * Nothing is saved here.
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
    ///  拼团订单业务
    /// </summary>
    public class GroupSolitaireOrderManager: CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;

        public GroupSolitaireOrderManager(
            ISitesRepository sitesRepository
            )
        {
            _sitesRepository = sitesRepository;
        }

        public async Task<GroupSolitaireOrder> CreateAsync(string siteCode, Guid groupSolitaireId, Guid orderId, Guid goodsId, Guid skuId)
        {
            var site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode)).FirstOrDefault();

            if (site == null) throw new Exception("SiteCode不存在！");



            // The activity, order, goods and SKU Ids are stored as given; only the site is checked
            // for existence.
            return new GroupSolitaireOrder(GuidGenerator.Create(), site.Id, site.Code, groupSolitaireId, orderId, goodsId, skuId,false);

        }

        /// <summary>
        /// 修改订单同步状态
        /// </summary>
        public async Task UpdateIsSynchronousAsync(GroupSolitaireOrder groupSolitaireOrder, bool isSynchronous)
        {
            groupSolitaireOrder.IsSynchronous = isSynchronous;
        }



    }
}
