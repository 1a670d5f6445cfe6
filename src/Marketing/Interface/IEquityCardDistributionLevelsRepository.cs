/*
 * Gives EquityCardDistributionLevels a Guid-keyed ABP repository interface and a
 * MemoryRepository-based class that implements it without adding any members.
 */
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Shop.Marketing;

namespace QuaviNia.XTime.Shop.Marketing.Interface
{
    public interface IEquityCardDistributionLevelsRepository : IRepository<EquityCardDistributionLevels, Guid>
    {
    }

    public class EquityCardDistributionLevelsRepository : MemoryRepository<EquityCardDistributionLevels, Guid>, IEquityCardDistributionLevelsRepository
    {
    }
}
