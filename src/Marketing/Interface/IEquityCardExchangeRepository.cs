/*
 * Pairs a Guid-keyed EquityCardExchange repository contract with an in-memory implementation that
 * adds no members of its own.
 */
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Shop.Marketing;

namespace QuaviNia.XTime.Shop.Marketing.Interface
{
    public interface IEquityCardExchangeRepository : IRepository<EquityCardExchange, Guid>
    {
    }

    public class EquityCardExchangeRepository : MemoryRepository<EquityCardExchange, Guid>, IEquityCardExchangeRepository
    {
    }
}
