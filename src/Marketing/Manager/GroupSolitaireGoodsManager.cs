/*
 * Creates group-buy goods entries and accumulates their purchase count. CreateAsync resolves the
 * site by exact code and builds the entry with a new Guid and 0 as its last argument. It stores
 * the goods and SKU Ids and names as passed, without looking up the goods.
 * UpdatePurchaseCountAsync adds to the stored count rather than replacing it.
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
    /// 拼团商品业务
    /// </summary>
    public class GroupSolitaireGoodsManager: CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;

        public GroupSolitaireGoodsManager(
            ISitesRepository sitesRepository
            )
        {
            _sitesRepository = sitesRepository;
        }

        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="groupSolitaireId">拼团Id</param>
        /// <param name="goodsId">商品Id</param>
        /// <param name="goodsName">商品名称</param>
        /// <param name="skuId">SKUId</param>
        /// <param name="skuName">SKU名称</param>
        public async Task<GroupSolitaireGoods> CreateAsync(string siteCode, Guid groupSolitaireId, Guid goodsId,string goodsName,Guid skuId,string skuName)
        {
            var site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode)).FirstOrDefault();

            if (site == null) throw new Exception("SiteCode不存在！");

            return new GroupSolitaireGoods(GuidGenerator.Create(), site.Id, site.Code, groupSolitaireId, goodsId,goodsName, skuId,skuName,0);
        }

        /// <summary>
        /// 修改购买数量
        /// </summary>
        /// <param name="PurchaseCount">购买数量</param>
        public async Task UpdatePurchaseCountAsync(GroupSolitaireGoods groupSolitaireGoods, int PurchaseCount)
        {
            // The argument is added as a delta. A count of 3 with PurchaseCount 2 becomes 5, and a
            // negative value lowers the count; no lower bound is applied here.
            groupSolitaireGoods.PurchaseCount = groupSolitaireGoods.PurchaseCount + PurchaseCount;
        }

    }
}
