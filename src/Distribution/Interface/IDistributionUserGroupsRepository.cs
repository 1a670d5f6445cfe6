/*
 * Guid-keyed ABP repository for DistributionUserGroups; both the interface and the
 * MemoryRepository-based class add no members.
 */
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Shop.Distribution;

namespace QuaviNia.XTime.Shop.Distribution.Interface
{
    public interface IDistributionUserGroupsRepository : IRepository<DistributionUserGroups, Guid>
    {
    }

    public class DistributionUserGroupsRepository : MemoryRepository<DistributionUserGroups, Guid>, IDistributionUserGroupsRepository
    {
    }
}
