/*
 * EquityCardDistributionUserLevels use the repository form without a key type, so their in-memory
 * repository offers no find, get or delete by id.
 */
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Shop.Marketing;

namespace QuaviNia.XTime.Shop.Marketing.Interface
{
    public interface IEquityCardDistributionUserLevelsRepository : IRepository<EquityCardDistributionUserLevels>
    {
    }

    public class EquityCardDistributionUserLevelsRepository : MemoryRepository<EquityCardDistributionUserLevels>, IEquityCardDistributionUserLevelsRepository
    {
    }
}
