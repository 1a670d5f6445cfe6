/*
 * Declares the Guid-keyed EquityCards repository and its in-memory implementation, which only
 * inherits MemoryRepository.
 */
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Shop.Marketing;

namespace QuaviNia.XTime.Shop.Marketing.Interface
{
    public interface IEquityCardsRepository : IRepository<EquityCards, Guid>
    {
    }

    public class EquityCardsRepository : MemoryRepository<EquityCards, Guid>, IEquityCardsRepository
    {
    }
}
