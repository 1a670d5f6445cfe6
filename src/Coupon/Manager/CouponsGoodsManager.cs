/*
 * Builds a record that ties a coupon to one goods item and SKU for a site. The site code is
 * resolved through the sites repository, and the found site's Id and Code go onto a new entity
 * with a generated Id. The entity is returned unsaved.
 */
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Site.Site;
using System.Linq;
using System.Threading.Tasks;

namespace QuaviNia.XTime.Shop.Coupon.Manager;

/// <summary>
/// 领域服务 CouponsGoodsManager
/// </summary>
public class CouponsGoodsManager : CustomDomainService
{
    private readonly ISitesRepository _sitesRepository;

    public CouponsGoodsManager(ISitesRepository sitesRepository)
    {
        _sitesRepository = sitesRepository;
    }


    public async Task<CouponsGoods> CreateAsync(string siteCode, System.Guid couponsId, System.Guid goodsId, string goodsName, System.Guid skuId, string skuName)
    {
        // Throws a plain Exception when no site has this code; if several match, the first one is
        // used.
        var site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode).ConfigureAwait(false)).FirstOrDefault() ?? throw new System.Exception("SiteCode不存在！");
        CouponsGoods couponsGoods = new(GuidGenerator.Create(), site.Id, site.Code, couponsId, goodsId, goodsName, skuId, skuName);
        return couponsGoods;
    }

}
