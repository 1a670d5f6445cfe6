/*
 * Creates user coupon entities bound to a site without saving them. CreateAsync resolves the site
 * code and copies the coupon's name, type, amounts, validity window and image onto a new entity,
 * which starts as unused. UpdateIsUsedAsync changes that flag in memory, and persistence is left
 * to the caller.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.User.Manager;

/// <summary>
/// 用户优惠券管理器
/// </summary>
public class UserCouponsManager: CustomDomainService
{
    /// <summary>
    /// Used by CreateAsync to resolve the site code into the site's Id and Code.
    /// </summary>
    private readonly ISitesRepository _sitesRepository;
    public UserCouponsManager(
        ISitesRepository sitesRepository)
    {
        _sitesRepository = sitesRepository;

    }
    /// <summary>
    /// 创建用户优惠券
    /// </summary>
    /// <param name="siteCode"></param>
    /// <param name="userId"></param>
    /// <param name="couponsId"></param>
    /// <param name="couponsName"></param>
    /// <param name="couponsSynopsis"></param>
    /// <param name="couponsType"></param>
    /// <param name="couponsParam"></param>
    /// <param name="couponsCondition"></param>
    /// <param name="validityStartTime"></param>
    /// <param name="validityEndTime"></param>
    /// <param name="couponsImage"></param>
    /// <param name="shopGoodsCouponsType"></param>
    public async Task<UserCoupons> CreateAsync(
        string siteCode,
        Guid userId,
        Guid couponsId,
        string couponsName,
        string couponsSynopsis,
        ShopCouponsType couponsType,
        decimal couponsParam,
        decimal couponsCondition,
        DateTime validityStartTime,
        DateTime validityEndTime,
        string couponsImage,
        ShopGoodsCouponsType shopGoodsCouponsType)
    {
        // Loads every site with this code and takes the first. With no match, a plain
        // System.Exception is thrown rather than a domain exception type.
        var site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode).ConfigureAwait(false))
            .FirstOrDefault()
            ?? throw new Exception("SiteCode不存在！");
        // The final false is the initial used state, so every coupon created here starts unused.
        return new(
            GuidGenerator.Create(),
            site.Id,
            site.Code,
            userId,
            couponsId,
            couponsName,
            couponsSynopsis,
            couponsType,
            couponsParam,
            couponsCondition,
            validityStartTime,
            validityEndTime,
            couponsImage,
            shopGoodsCouponsType,
            false
        );
    }
    /// <summary>
    /// 更新优惠券是否已使用状态
    /// </summary>
    /// <param name="userCoupons"></param>
    /// <param name="isUsed"></param>
    public async Task UpdateIsUsedAsync(UserCoupons userCoupons, bool isUsed)
    {
        // Changes only the in-memory flag, and the caller saves the entity.
        userCoupons.IsUsed = isUsed;
    }
}
