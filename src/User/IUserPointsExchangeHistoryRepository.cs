/*
 * Declares the Guid-keyed UserPointsExchangeHistory repository, whose implementation inherits
 * storage and queries from MemoryRepository unchanged.
 */
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Shop.User
{
    public interface IUserPointsExchangeHistoryRepository : IRepository<UserPointsExchangeHistory, Guid>
    {
    }

    public class UserPointsExchangeHistoryRepository : MemoryRepository<UserPointsExchangeHistory, Guid>, IUserPointsExchangeHistoryRepository
    {
    }
}
