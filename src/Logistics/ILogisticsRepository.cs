/*
 * Guid-keyed ABP repository for Logistics, implemented on MemoryRepository without extra members.
 */
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Shop.Logistics
{
    public interface ILogisticsRepository : IRepository<Logistics, Guid>
    {
    }

    public class LogisticsRepository : MemoryRepository<Logistics, Guid>, ILogisticsRepository
    {
    }
}
