/*
 * Guid-keyed ABP repository for Consultant, implemented by a MemoryRepository-based class that
 * adds no members.
 */
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Shop.Consultant;

namespace QuaviNia.XTime.Shop.Consultant.Interface
{
    public interface IConsultantRepository : IRepository<Consultant, Guid>
    {
    }

    public class ConsultantRepository : MemoryRepository<Consultant, Guid>, IConsultantRepository
    {
    }
}
