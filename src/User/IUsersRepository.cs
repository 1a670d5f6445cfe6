/*
 * Declares the Guid-keyed Users repository, implemented by MemoryRepository alone.
 */
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Shop.User
{
    public interface IUsersRepository : IRepository<Users, Guid>
    {
    }

    public class UsersRepository : MemoryRepository<Users, Guid>, IUsersRepository
    {
    }
}
