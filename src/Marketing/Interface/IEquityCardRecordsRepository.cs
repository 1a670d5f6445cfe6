/*
 * EquityCardRecords are stored through this Guid-keyed contract, implemented entirely by the
 * inherited in-memory MemoryRepository.
 */
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Shop.Marketing;

namespace QuaviNia.XTime.Shop.Marketing.Interface
{
    public interface IEquityCardRecordsRepository : IRepository<EquityCardRecords, Guid>
    {
    }

    public class EquityCardRecordsRepository : MemoryRepository<EquityCardRecords, Guid>, IEquityCardRecordsRepository
    {
    }
}
