/*
 * Equity rows get a Guid-keyed repository contract and an unchanged in-memory implementation.
 */
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Shop.Marketing;

namespace QuaviNia.XTime.Shop.Marketing.Interface
{
    public interface IEquityRepository : IRepository<Equity, Guid>
    {
    }

    public class EquityRepository : MemoryRepository<Equity, Guid>, IEquityRepository
    {
    }
}
