/*
 * Builds user capital account records in memory. CreateAsync constructs the entity with the
 * caller's amounts and the current local time. It then runs the site, capital type and change type
 * setters in that order, and any of them can throw a BusinessException before the entity is
 * returned. Nothing is saved here, so the caller must persist the result.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;
using Volo.Abp;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.User.Manager;

/// <summary>
/// 用户资金账户管理器
/// </summary>
public class UserCapitalAccountsManager : CustomDomainService
{
    /// <summary>
    /// Used only by SetSiteAsync, to turn a site code into the stored site's Id and Code.
    /// </summary>
    private readonly ISitesRepository _sitesRepository;
    /// <summary>
    /// 用户资金账户管理器构造函数
    /// </summary>
    public UserCapitalAccountsManager(ISitesRepository sitesRepository)
    {
        _sitesRepository = sitesRepository;
    }
    /// <summary>
    /// 创建用户资金账户
    /// </summary>
    /// <param name="siteCode"></param>
    /// <param name="userId"></param>
    /// <param name="addCapital"></param>
    /// <param name="oldCapital"></param>
    /// <param name="newCapital"></param>
    /// <param name="frozenCapital"></param>
    /// <param name="type"></param>
    /// <param name="channgeType"></param>
    /// <param name="synopsis"></param>
    public async Task<UserCapitalAccounts> CreateAsync(
         string siteCode,
         Guid userId,
         decimal addCapital,
         decimal oldCapital,
         decimal newCapital,
         decimal frozenCapital,
         CapitalType type,
         CapitalChanngeType channgeType,
         string synopsis)
    {
        // SetSiteAsync below overwrites the site Id and site code passed here with the values of
        // the matching stored site.
        var userCapitalAccounts = new UserCapitalAccounts(GuidGenerator.Create(), Guid.Empty, siteCode, userId, addCapital, oldCapital, newCapital, frozenCapital, type, channgeType, synopsis, DateTime.Now);

        // Runs first, so an unknown site code fails before the enum checks.
        await SetSiteAsync(userCapitalAccounts, siteCode).ConfigureAwait(false);
        await SetCapitalTypeAsync(userCapitalAccounts, type).ConfigureAwait(false);
        await SetCapitalChanngeTypeAsync(userCapitalAccounts, channgeType).ConfigureAwait(false);

        return userCapitalAccounts;
    }
    /// <summary>
    /// 设置用户所属站点
    /// </summary>
    /// <param name="userCapitalAccounts"></param>
    /// <param name="siteCode"></param>
    internal async Task SetSiteAsync(
        UserCapitalAccounts userCapitalAccounts,
        string siteCode)
    {
        // Matches on Code equality. With no match, a BusinessException naming siteCode is thrown
        // and the entity keeps its constructor values.
        var site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false);
        if (site == null)
        {
            throw new BusinessException(message: $"{nameof(siteCode)}不存在。");
        }

        userCapitalAccounts.SiteId = site.Id;
        userCapitalAccounts.SiteCode = site.Code;
    }
    /// <summary>
    /// 设置资金类型
    /// </summary>
    /// <param name="userCapitalAccounts"></param>
    /// <param name="type"></param>
    public async Task SetCapitalTypeAsync(
        UserCapitalAccounts userCapitalAccounts,
        CapitalType type)
    {
        // Enum.IsDefined rejects integer values cast to CapitalType that match no declared member.
        // The constructor already received this value, and the setter checks it again and
        // reassigns it.
        if (!System.Enum.IsDefined(typeof(CapitalType), type))
        {
            throw new BusinessException(message: $"{nameof(type)}类型不正确。");
        }

        userCapitalAccounts.Type = type;
    }
    /// <summary>
    /// 设置资金变动类型
    /// </summary>
    /// <param name="userCapitalAccounts"></param>
    /// <param name="type"></param>
    public async Task SetCapitalChanngeTypeAsync(
        UserCapitalAccounts userCapitalAccounts,
        CapitalChanngeType type)
    {
        // Same declared-member check for the change type, with the same BusinessException on
        // failure.
        if (!System.Enum.IsDefined(typeof(CapitalChanngeType), type))
        {
            throw new BusinessException(message: $"{nameof(type)}类型不正确。");
        }

        userCapitalAccounts.ChanngeType = type;
    }
}
