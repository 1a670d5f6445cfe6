/*
 * UserWithdrawal rows get a Guid-keyed repository contract, stored in memory via MemoryRepository.
 */
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Shop.User
{
    public interface IUserWithdrawalRepository : IRepository<UserWithdrawal, Guid>
    {
    }

    public class UserWithdrawalRepository : MemoryRepository<UserWithdrawal, Guid>, IUserWithdrawalRepository
    {
    }
}
