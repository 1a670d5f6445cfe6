/*
 * UserPointsExchangeRules get a Guid-keyed repository contract implemented entirely by the
 * inherited in-memory MemoryRepository.
 */
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Shop.User
{
    public interface IUserPointsExchangeRulesRepository : IRepository<UserPointsExchangeRules, Guid>
    {
    }

    public class UserPointsExchangeRulesRepository : MemoryRepository<UserPointsExchangeRules, Guid>, IUserPointsExchangeRulesRepository
    {
    }
}
