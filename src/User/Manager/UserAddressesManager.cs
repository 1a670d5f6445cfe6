/*
 * Builds and edits user delivery addresses as a domain service. CreateAsync looks up the site by
 * its code through the injected site repository and copies the found site's Id and Code onto a new
 * UserAddresses. UpdateAsync and UpdateIsDefaultAsync overwrite fields on an entity the caller
 * already holds, using the entity's internal setters. None of these methods saves anything;
 * persisting the entity is left to the caller.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.User.Manager;

/// <summary>
/// 会员地址领域服务
/// </summary>
public class UserAddressesManager : CustomDomainService
{
    private readonly ISitesRepository _sitesRepository;

    public UserAddressesManager(ISitesRepository sitesRepository)
    {
        _sitesRepository = sitesRepository;
    }

    public async Task<UserAddresses> CreateAsync(
        Guid id,
        string siteCode,
        Guid userId,
        int provinceId,
        string provinceName,
        int cityId,
        string cityName,
        int countyId,
        string countyName,
        string address,
        string userName,
        string mobile,
        bool isDefault)
    {
        // FindAsync returns null when no site has this code, so an unknown code fails here before
        // any entity is built. For example, siteCode "a1" matching a site stores that site's Id
        // and its stored Code on the address.
        Site.Site.Sites site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false);
        if (site == null)
        {
            throw new BusinessException("site不存在");
        }

        // UserId is taken as given and is not checked against any user record.
        return new UserAddresses(
            id,
            site.Id,
            site.Code,
            userId,
            provinceId,
            provinceName,
            cityId,
            cityName,
            countyId,
            countyName,
            address,
            userName,
            mobile,
            isDefault);
    }

    /// <summary>
    /// Replaces every editable field in one call, so callers must pass current values for fields
    /// they mean to keep; Id, SiteId, SiteCode and UserId are left unchanged.
    /// </summary>
    public async Task UpdateAsync(
        UserAddresses userAddresses,
        int provinceId,
        string provinceName,
        int cityId,
        string cityName,
        int countyId,
        string countyName,
        string address,
        string userName,
        string mobile,
        bool isDefault)
    {
        userAddresses.ProvinceId = provinceId;
        userAddresses.ProvinceName = provinceName;
        userAddresses.CityId = cityId;
        userAddresses.CityName = cityName;
        userAddresses.CountyId = countyId;
        userAddresses.CountyName = countyName;
        userAddresses.Address = address;
        userAddresses.UserName = userName;
        userAddresses.Mobile = mobile;
        userAddresses.IsDefault = isDefault;
    }

    /// <summary>
    /// Changes only this entity's flag; other addresses of the same user keep their IsDefault
    /// values.
    /// </summary>
    public async Task UpdateIsDefaultAsync(
        UserAddresses userAddresses,
        bool isDefault)
    {
        userAddresses.IsDefault = isDefault;
    }
}
