/*
 * Guid-keyed ABP repository for DistributionGroups; the MemoryRepository-based class adds nothing
 * to the generic members.
 */
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Shop.Distribution;

namespace QuaviNia.XTime.Shop.Distribution.Interface
{
    public interface IDistributionGroupsRepository : IRepository<DistributionGroups, Guid>
    {
    }

    public class DistributionGroupsRepository : MemoryRepository<DistributionGroups, Guid>, IDistributionGroupsRepository
    {
    }
}
