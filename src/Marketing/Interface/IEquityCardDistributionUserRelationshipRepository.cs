/*
 * Declares a Guid-keyed repository for EquityCardDistributionUserRelationship rows; the
 * implementation inherits storage, soft delete and queries from MemoryRepository without changes.
 */
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Shop.Marketing;

namespace QuaviNia.XTime.Shop.Marketing.Interface
{
    public interface IEquityCardDistributionUserRelationshipRepository : IRepository<EquityCardDistributionUserRelationship, Guid>
    {
    }

    public class EquityCardDistributionUserRelationshipRepository : MemoryRepository<EquityCardDistributionUserRelationship, Guid>, IEquityCardDistributionUserRelationshipRepository
    {
    }
}
