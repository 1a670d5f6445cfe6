/*
 * Creates points-exchange history records and inserts them right away. CreateAsync gives each
 * record a new GUID and the server's local current time, applies points and amount through the
 * entity's setters, and returns what the repository's InsertAsync returns.
 */
using QuaviNia.XTime.Domain.Services;

namespace QuaviNia.XTime.Shop.User.Manager
{
    public class UserPointsExchangeHistoryManager : CustomDomainService
    {
        private readonly IUserPointsExchangeHistoryRepository _pointsExchangeHistoryRepository;

        public UserPointsExchangeHistoryManager(IUserPointsExchangeHistoryRepository pointsExchangeHistoryRepository)
        {
            _pointsExchangeHistoryRepository = pointsExchangeHistoryRepository;
        }

        /// <summary>
        /// 创建积分兑换记录
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="pointsUsed">使用的积分数量</param>
        /// <param name="amountReceived">收到的金额</param>
        /// <param name="exchangeRuleId">兑换规则ID（可选）</param>
        /// <returns></returns>
        public async Task<UserPointsExchangeHistory> CreateAsync(
            Guid userId,
            int pointsUsed,
            decimal amountReceived,
            Guid? exchangeRuleId)
        {
            // DateTime.Now is the server's local time, not UTC.
            var exchangeHistory = new UserPointsExchangeHistory(
                GuidGenerator.Create(), // 使用GUID生成器创建唯一标识
                userId,
                pointsUsed,
                amountReceived,
                exchangeRuleId,
                DateTime.Now
            ); // 设置兑换时间为当前时间
            // The constructor already received these values; they are applied again through the
            // fluent setters so any rule those setters enforce also covers them.
            exchangeHistory.SetPointsUsed(pointsUsed).SetAmountReceived(amountReceived);
            return await _pointsExchangeHistoryRepository.InsertAsync(exchangeHistory).ConfigureAwait(false);
        }
    }
}
