/*
 * Gives EquityCardDistributionUserGroups a Guid-keyed repository contract and an implementation
 * that keeps them in memory, adding nothing to MemoryRepository.
 */
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Shop.Marketing;

namespace QuaviNia.XTime.Shop.Marketing.Interface
{
    public interface IEquityCardDistributionUserGroupsRepository : IRepository<EquityCardDistributionUserGroups, Guid>
    {
    }

    public class EquityCardDistributionUserGroupsRepository : MemoryRepository<EquityCardDistributionUserGroups, Guid>, IEquityCardDistributionUserGroupsRepository
    {
    }
}
