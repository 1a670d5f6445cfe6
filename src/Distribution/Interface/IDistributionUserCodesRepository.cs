/*
 * DistributionUserCodes uses the ABP repository form without a key type, so there is no GetAsync
 * by id; lookups go through predicates.
 */
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Shop.Distribution;

namespace QuaviNia.XTime.Shop.Distribution.Interface
{
    public interface IDistributionUserCodesRepository : IRepository<DistributionUserCodes>
    {
    }

    public class DistributionUserCodesRepository : MemoryRepository<DistributionUserCodes>, IDistributionUserCodesRepository
    {
    }
}
