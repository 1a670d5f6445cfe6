/*
 * Gives DistributionCommission a Guid-keyed ABP repository interface and a MemoryRepository-based
 * class that implements it without adding members.
 */
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Shop.Distribution;

namespace QuaviNia.XTime.Shop.Distribution.Interface
{
    public interface IDistributionCommissionRepository : IRepository<DistributionCommission, Guid>
    {
    }

    public class DistributionCommissionRepository : MemoryRepository<DistributionCommission, Guid>, IDistributionCommissionRepository
    {
    }
}
