/*
 * Manages points-exchange rules under a single-rule limit: CreateAsync refuses to run while any
 * rule exists. GetAsync turns an unknown id into a UserFriendlyException. UpdateAsync and
 * UpdateStatusAsync call GetAsync first and then save the changed rule through the repository.
 * DeleteAsync and GetCountAsync call the repository directly.
 */
using Volo.Abp;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.User.Manager
{

    public class UserPointsExchangeRulesManager : CustomDomainService
    {
        private readonly IUserPointsExchangeRulesRepository _pointsExchangeRulesRepository;

        public UserPointsExchangeRulesManager(IUserPointsExchangeRulesRepository pointsExchangeRulesRepository)
        {
            _pointsExchangeRulesRepository = pointsExchangeRulesRepository;
        }


        /// <summary>
        /// 创建积分兑换规则
        /// </summary>
        /// <param name="name">规则名称</param>
        /// <param name="exchangeRate">兑换比例</param>
        /// <param name="minPoints">最小兑换积分</param>
        /// <param name="maxPoints">最大兑换积分</param>
        /// <returns></returns>
        public async Task<UserPointsExchangeRules> CreateAsync(
            string name,
            decimal exchangeRate,
            int minPoints,
            int maxPoints)
        {
            // Counts the rules in the repository; one existing rule gives a count of 1, and
            // creation fails with 已存在兑换规则.
            var count = await GetCountAsync().ConfigureAwait(false);
            if (count > 0)
            {
                throw new UserFriendlyException("已存在兑换规则");
            }
            // Status.Enable is passed here and set again below, so every rule created here starts
            // enabled.
            var exchangeRule = new UserPointsExchangeRules(
                GuidGenerator.Create(), // 使用GUID生成器创建唯一标识
                name,
                exchangeRate,
                minPoints,
                maxPoints,
                Status.Enable // 默认状态为启用
            );
            // Sends each value through its fluent setter after construction, so setter rules apply
            // to new rules the same way they do in UpdateAsync.
            exchangeRule.SetName(name).SetExchangeRate(exchangeRate).SetMinPoints(minPoints).SetMaxPoints(maxPoints).SetStatus(Status.Enable);
            return await _pointsExchangeRulesRepository.InsertAsync(exchangeRule).ConfigureAwait(false);
        }



        /// <summary>
        /// 获取积分兑换规则
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        /// <exception cref="UserFriendlyException"></exception>
        public async Task<UserPointsExchangeRules> GetAsync(Guid id)
        {
            // FindAsync returns null for an unknown id instead of throwing; this method turns that
            // null into an error the user can see.
            var rule = await _pointsExchangeRulesRepository.FindAsync(id).ConfigureAwait(false);
            if (rule == null)
            {
                throw new UserFriendlyException("该规则不存在");
            }
            return rule;
        }




        /// <summary>
        /// 修改积分兑换规则
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="exchangeRate"></param>
        /// <param name="minPoints"></param>
        /// <param name="maxPoints"></param>
        /// <returns></returns>
        public async Task<UserPointsExchangeRules> UpdateAsync(
            Guid id,
            string name,
            decimal exchangeRate,
            int minPoints,
            int maxPoints)
        {
            var rule = await GetAsync(id).ConfigureAwait(false);

            // Status is left as it is here; to change it, use UpdateStatusAsync.
            rule.SetName(name).SetExchangeRate(exchangeRate).SetMinPoints(minPoints).SetMaxPoints(maxPoints);
            return await _pointsExchangeRulesRepository.UpdateAsync(rule).ConfigureAwait(false);
        }

        /// <summary>
        /// 修改积分兑换规则状态
        /// </summary>
        /// <param name="id"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public async Task<UserPointsExchangeRules> UpdateStatusAsync(Guid id, Status status)
        {
            var rule = await GetAsync(id).ConfigureAwait(false);

            rule.SetStatus(status);
            return await _pointsExchangeRulesRepository.UpdateAsync(rule).ConfigureAwait(false);
        }




        /// <summary>
        /// 删除积分兑换规则
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task DeleteAsync(Guid id)
        {
            // Deletes by id without loading the rule through GetAsync first, unlike the update
            // methods.
            await _pointsExchangeRulesRepository.DeleteAsync(id).ConfigureAwait(false);
        }




        /// <summary>
        /// 获取兑换规则数量
        /// </summary>
        /// <returns></returns>
        public async Task<int> GetCountAsync()
        {
            // GetQueryableAsync returns an IQueryable, so Count() runs as a count query instead of
            // loading rows.
            var countModel = await _pointsExchangeRulesRepository.GetQueryableAsync().ConfigureAwait(false);
            return countModel.Count();
        }

    }
}
