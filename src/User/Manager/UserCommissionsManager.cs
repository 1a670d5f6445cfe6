/*
 * Manages commission balances for each user and site. CreateAsync rejects a second record for the
 * same user and site code, builds one through CreateNoSaveAsync and inserts it. CreateNoSaveAsync
 * on its own skips both the duplicate check and the insert. The Update...NoSaveAsync methods add a
 * signed delta to one balance in memory and clamp the result at zero, leaving the save to
 * UpdateAsync(entity) or UpdateManyAsync. Site codes are resolved through the sites repository,
 * and an unknown code raises a UserFriendlyException.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.User.Manager;

/// <summary>
/// 用户佣金管理器
/// </summary>
public class UserCommissionsManager : CustomDomainService
{
    /// <summary>
    /// Resolves site codes in SetSiteInfoAsync.
    /// </summary>
    private readonly ISitesRepository _sitesRepository;
    /// <summary>
    /// Handles all reads and writes of commission records in this class.
    /// </summary>
    private readonly IUserCommissionsRepository _userCommissionsRepository;
    /// <summary>
    /// 用户佣金管理器构造函数
    /// </summary>
    /// <param name="sitesRepository"></param>
    /// <param name="userCommissionsRepository"></param>
    public UserCommissionsManager(
        ISitesRepository sitesRepository,
        IUserCommissionsRepository userCommissionsRepository)
    {
        _sitesRepository = sitesRepository;
        _userCommissionsRepository = userCommissionsRepository;
    }
    /// <summary>
    /// 创建用户佣金
    /// </summary>
    /// <param name="userId"></param>
    /// <param name="siteCode"></param>
    /// <param name="total"></param>
    /// <param name="withdraw"></param>
    /// <param name="pendingAuditingWithdraw"></param>
    /// <param name="pendingSettlement"></param>
    public async Task<UserCommissions> CreateAsync(
        Guid userId,
        string siteCode,
        decimal total,
        decimal withdraw,
        decimal pendingAuditingWithdraw,
        decimal pendingSettlement)
    {
        // Duplicate check on user Id and site code. An existing record aborts with a
        // UserFriendlyException before any site lookup or insert.
        var existUserCommission = await GetByUserIdSiteCodeAsync(userId, siteCode).ConfigureAwait(false);
        if (existUserCommission is not null)
        {
            throw new UserFriendlyException("用户佣金信息已存在");
        }

        var userCommission = await CreateNoSaveAsync(userId, siteCode, total, withdraw, pendingAuditingWithdraw, pendingSettlement).ConfigureAwait(false);

        // The only create path here that writes to the repository. It returns the inserted entity.
        return await _userCommissionsRepository.InsertAsync(userCommission).ConfigureAwait(false);

    }

    /// <summary>
    /// 创建用户佣金
    /// </summary>
    /// <param name="userId"></param>
    /// <param name="siteCode"></param>
    /// <param name="total"></param>
    /// <param name="withdraw"></param>
    /// <param name="pendingAuditingWithdraw"></param>
    /// <param name="pendingSettlement"></param>
    public async Task<UserCommissions> CreateNoSaveAsync(
    Guid userId,
    string siteCode,
    decimal total,
    decimal withdraw,
    decimal pendingAuditingWithdraw,
    decimal pendingSettlement)
    {
        // The amounts go into the constructor and are set again through the entity's setters
        // below, so any checks those setters hold also apply to new records.
        var userCommission = new UserCommissions(GuidGenerator.Create(), Guid.Empty, siteCode, userId, total, withdraw, pendingAuditingWithdraw, pendingSettlement, null);
        // Throws a UserFriendlyException when no site has this code. Otherwise it replaces the
        // empty site Id with the stored site's Id and Code.
        await SetSiteInfoAsync(userCommission, siteCode).ConfigureAwait(false);

        userCommission.SetTotal(total)
           .SetWithdraw(withdraw)
           .SetPendingAuditingWithdraw(pendingAuditingWithdraw)
           .SetPendingSettlement(pendingSettlement);

        return userCommission;
    }

    /// <summary>
    /// 更新用户佣金
    /// </summary>
    /// <param name="id"></param>
    /// <param name="total"></param>
    /// <param name="withdraw"></param>
    /// <param name="pendingAuditingWithdraw"></param>
    /// <param name="pendingSettlement"></param>
    public async Task<UserCommissions> UpdateAsync(
        Guid id,
        decimal total,
        decimal withdraw,
        decimal pendingAuditingWithdraw,
        decimal pendingSettlement)
    {

        // Loads by Id and replaces the four balances with absolute values, unlike the delta-based
        // NoSave methods below.
        var userCommission = await _userCommissionsRepository.GetAsync(id).ConfigureAwait(false);

        userCommission.SetTotal(total)
            .SetWithdraw(withdraw)
            .SetPendingAuditingWithdraw(pendingAuditingWithdraw)
            .SetPendingSettlement(pendingSettlement);

        return await _userCommissionsRepository.UpdateAsync(userCommission).ConfigureAwait(false);

    }
    /// <summary>
    /// 更新保存
    /// </summary>
    /// <param name="userCommissions"></param>
    /// <param name="pendingSettlement"></param>

    public Task<UserCommissions> UpdatePendingSettlementNoSaveAsync(UserCommissions userCommissions, decimal pendingSettlement)
    {
        // Adds a signed delta and clamps at zero. With PendingSettlement at 30, a delta of -50
        // gives 0 and a delta of 20 gives 50. Only the in-memory entity changes.
        var newPendingSettlement = userCommissions.PendingSettlement + pendingSettlement < 0 ? 0 : userCommissions.PendingSettlement + pendingSettlement;
        userCommissions.SetPendingSettlement(newPendingSettlement);
        return Task.FromResult(userCommissions);
    }
    /// <summary>
    /// 更新保存
    /// </summary>
    /// <param name="userCommissions"></param>
    /// <param name="addTotal"></param>
    public Task<UserCommissions> UpdateTotalNoSaveAsync(UserCommissions userCommissions, decimal addTotal)
    {
        // Same clamp-at-zero delta rule for Total. For example, 100 plus -120 becomes 0 rather
        // than -20.
        var total = userCommissions.Total + addTotal < 0 ? 0 : userCommissions.Total + addTotal;
        userCommissions.SetTotal(total);
        return Task.FromResult(userCommissions);
    }
    /// <summary>
    /// 更新保存
    /// </summary>
    /// <param name="userCommissions"></param>
    /// <param name="withdraw"></param>
    public Task<UserCommissions> UpdateWithdrawNoSaveAsync(UserCommissions userCommissions, decimal withdraw)
    {
        // Withdraw follows the same rule. A negative delta larger than the balance leaves 0, never
        // a negative amount.
        var newWithdraw = userCommissions.Withdraw + withdraw < 0 ? 0 : userCommissions.Withdraw + withdraw;
        userCommissions.SetWithdraw(newWithdraw);
        return Task.FromResult(userCommissions);
    }
    /// <summary>
    /// 更新保存
    /// </summary>
    /// <param name="userCommissions"></param>
    /// <param name="pendingAuditingWithdraw"></param>
    public Task<UserCommissions> UpdatePendingAuditingWithdrawNoSaveAsync(UserCommissions userCommissions, decimal pendingAuditingWithdraw)
    {
        // Same delta-and-clamp rule for PendingAuditingWithdraw. The caller persists the change.
        var newPendingAuditingWithdraw = userCommissions.PendingAuditingWithdraw + pendingAuditingWithdraw < 0 ? 0 : userCommissions.PendingAuditingWithdraw + pendingAuditingWithdraw;
        userCommissions.SetPendingAuditingWithdraw(newPendingAuditingWithdraw);
        return Task.FromResult(userCommissions);
    }
    /// <summary>
    /// 获取用户佣金
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public async Task<UserCommissions> GetAsync(Guid id)
    {
        var userCommission = await _userCommissionsRepository.GetAsync(id).ConfigureAwait(false);

        if (userCommission is null)
        {
            throw new UserFriendlyException("用户佣金信息不存在");
        }

        return userCommission;
    }
    /// <summary>
    /// 更新用户佣金
    /// </summary>
    /// <param name="userCommissions"></param>
    /// <returns></returns>
    public async Task<UserCommissions> UpdateAsync(UserCommissions userCommissions)
    {

        // Persists an entity already changed in memory, such as one returned by the NoSave
        // methods.
        return await _userCommissionsRepository.UpdateAsync(userCommissions).ConfigureAwait(false);
    }
    /// <summary>
    /// 根据用户Id和站点Code获取用户佣金
    /// </summary>
    /// <param name="userId"></param>
    /// <param name="siteCode"></param>
    public async Task<UserCommissions> GetByUserIdSiteCodeAsync(
        Guid userId,
        string siteCode)
    {
        // Returns null when no record matches. CreateAsync relies on this to allow creation.
        return await _userCommissionsRepository.FindAsync(x => x.UserId == userId && x.SiteCode == siteCode).ConfigureAwait(false);
    }
    /// <summary>
    /// 批量更新用户佣金
    /// </summary>
    /// <param name="userCommissions"></param>
    public async Task UpdateManyAsync(List<UserCommissions> userCommissions)
    {
        // Batch counterpart of UpdateAsync, for several entities changed through the NoSave
        // methods.
        await _userCommissionsRepository.UpdateManyAsync(userCommissions).ConfigureAwait(false);
    }
    /// <summary>
    /// 设置用户佣金所属站点
    /// </summary>
    /// <param name="userCommissions"></param>
    /// <param name="siteCode"></param>
    private async Task SetSiteInfoAsync(UserCommissions userCommissions, string siteCode)
    {

        // Matches on Code. The stored site's Id and Code overwrite the values given to the
        // constructor.
        var site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false);
        if (site is null)
        {
            throw new UserFriendlyException("站点不存在");
        }
        userCommissions.SiteId = site.Id;
        userCommissions.SiteCode = site.Code;
    }
}
