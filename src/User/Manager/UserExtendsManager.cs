using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;

namespace QuaviNia.XTime.Shop.User.Manager;

/// <summary>
/// 用户扩展管理器
/// </summary>
public class UserExtendsManager:CustomDomainService
{
    /// <summary>
    /// 创建用户扩展
    /// </summary>
    /// <param name="userId"></param>
    /// <param name="capital"></param>
    /// <param name="capitalNonWithdrawal"></param>
    /// <param name="unionId"></param>
    /// <param name="weChatNickName"></param>
    /// <param name="avatar"></param>
    public Task<UserExtends> CreateAsync(Guid userId, decimal capital, decimal capitalNonWithdrawal, string unionId, string weChatNickName, string avatar)
    {
        // Values given to the constructor are passed again through the Set chain so the setters'
        // rules also apply to the new instance.
        var userExtends = new UserExtends(userId, capital, capitalNonWithdrawal, unionId, weChatNickName, avatar);
        return Task.FromResult(userExtends.SetUserId(userId).SetCapital(capital).SetCapitalNonWithdrawal(capitalNonWithdrawal).SetUnionId(unionId).SetWeChatNickName(weChatNickName).SetAvatar(avatar));
    }
    /// <summary>
    /// 更新用户资金
    /// </summary>
    /// <param name="userExtends"></param>
    /// <param name="capital"></param>
    public Task<UserExtends> UpdateCapitalAsync(UserExtends userExtends, decimal capital)
    {
        // Replaces the capital with the given absolute value; no persistence happens here.
        return Task.FromResult(userExtends.SetCapital(capital));
    }
    /// <summary>
    /// 更新用户不可提现资金
    /// </summary>
    /// <param name="userExtends"></param>
    /// <param name="capitalNonWithdrawal"></param>
    public Task<UserExtends> UpdateCapitalNonWithdrawalAsync(UserExtends userExtends, decimal capitalNonWithdrawal)
    {
        // Sets the non-withdrawable balance as an absolute value, returned without saving.
        return Task.FromResult(userExtends.SetCapitalNonWithdrawal(capitalNonWithdrawal));
    }
    /// <summary>
    /// 更新用户UnionId
    /// </summary>
    /// <param name="userExtends"></param>
    /// <param name="unionId"></param>
    public Task<UserExtends> UpdateUnionIdAsync(UserExtends userExtends, string unionId)
    {
        return Task.FromResult(userExtends.SetUnionId(unionId));
    }
    /// <summary>
    /// 更新用户WeChatNickName
    /// </summary>
    /// <param name="userExtends"></param>
    /// <param name="weChatNickName"></param>
    public Task<UserExtends> UpdateWeChatNickNameAsync(UserExtends userExtends, string weChatNickName)
    {
        return Task.FromResult(userExtends.SetWeChatNickName(weChatNickName));
    }
}
