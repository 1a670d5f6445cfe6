/*
 * Creates and edits coupon aggregates through their internal setters, which code outside this
 * assembly cannot call. Creation first resolves the site code to a site. The update methods only
 * change fields of the passed coupon in memory and call no repository, so saving is left to the
 * caller.
 */
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Site.Site;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace QuaviNia.XTime.Shop.Coupon.Manager;
/// <summary>
/// 领域服务 Coupons
/// </summary>
public class CouponsManager : CustomDomainService
{
    private readonly ISitesRepository _sitesRepository;

    public CouponsManager(ISitesRepository sitesRepository)
    {
        _sitesRepository = sitesRepository;
    }

    public async Task<Coupons> CreateAsync(string siteCode, string name, string synopsis, ShopCouponsType couponsType, decimal couponsParam, decimal? couponsCondition, DateTime releaseStartTime, DateTime releaseEndTime, ValidityType validityType, int validityCount, DateTime validityTime, ShopGoodsCouponsType shopGoodsCouponsType, int releaseCount, int remainderCount, string receiveLimit, string couponsImage, Status status)
    {
        // Throws a plain Exception when no site has this code; the stored SiteId and SiteCode come
        // from the found site, not from the argument.
        var site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode).ConfigureAwait(false)).FirstOrDefault() ?? throw new System.Exception("SiteCode不存在！");
        Coupons coupons = new(GuidGenerator.Create(), site.Id, site.Code, name, synopsis, couponsType, couponsParam, couponsCondition, releaseStartTime, releaseEndTime, validityType, validityCount, validityTime, shopGoodsCouponsType, releaseCount, remainderCount, receiveLimit, couponsImage, status);
        return coupons;
    }

    /// <summary>
    /// Overwrites every field the constructor takes except the Id, SiteId and SiteCode, including
    /// both ReleaseCount and RemainderCount, with the given values.
    /// </summary>
    public async Task UpdateAsync(Coupons coupons, string name, string synopsis, ShopCouponsType couponsType, decimal couponsParam, decimal? couponsCondition, DateTime releaseStartTime, DateTime releaseEndTime, ValidityType validityType, int validityCount, DateTime validityTime, ShopGoodsCouponsType shopGoodsCouponsType, int releaseCount, int remainderCount, string receiveLimit, string couponsImage, Status status)
    {
        coupons.Name = name;
        coupons.Synopsis = synopsis;
        coupons.CouponsType = couponsType;
        coupons.CouponsParam = couponsParam;
        coupons.CouponsCondition = couponsCondition;
        coupons.ReleaseStartTime = releaseStartTime;
        coupons.ReleaseEndTime = releaseEndTime;
        coupons.ValidityType = validityType;
        coupons.ValidityCount = validityCount;
        coupons.ValidityTime = validityTime;
        coupons.ShopGoodsCouponsType = shopGoodsCouponsType;
        coupons.ReleaseCount = releaseCount;
        coupons.RemainderCount = remainderCount;
        coupons.ReceiveLimit = receiveLimit;
        coupons.CouponsImage = couponsImage;
        coupons.Status = status;
    }


    /// <summary>
    /// Changes only Status and leaves every other field as it was.
    /// </summary>
    public async Task UpdateStatus(Coupons coupons, Status status)
    {
        coupons.Status = status;
    }

    public async Task UpdateRemainderCount(Coupons coupons)
    {
        // Subtracts one from the remaining count, so 10 becomes 9; ReleaseCount is not touched.
        coupons.RemainderCount = coupons.RemainderCount - 1;
    }
}
