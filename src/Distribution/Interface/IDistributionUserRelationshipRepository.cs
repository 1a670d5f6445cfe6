/*
 * Guid-keyed ABP repository for DistributionUserRelationship; the interface and the
 * MemoryRepository-based class add nothing to the generic members.
 */
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Shop.Distribution;

namespace QuaviNia.XTime.Shop.Distribution.Interface
{
    public interface IDistributionUserRelationshipRepository : IRepository<DistributionUserRelationship, Guid>
    {
    }

    public class DistributionUserRelationshipRepository : MemoryRepository<DistributionUserRelationship, Guid>, IDistributionUserRelationshipRepository
    {
    }
}
