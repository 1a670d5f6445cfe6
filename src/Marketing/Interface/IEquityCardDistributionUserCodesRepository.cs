/*
 * EquityCardDistributionUserCodes uses the ABP repository form without a key type, so there is no
 * GetAsync by id; lookups go through predicates.
 */
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Shop.Marketing;

namespace QuaviNia.XTime.Shop.Marketing.Interface
{
    public interface IEquityCardDistributionUserCodesRepository : IRepository<EquityCardDistributionUserCodes>
    {
    }

    public class EquityCardDistributionUserCodesRepository : MemoryRepository<EquityCardDistributionUserCodes>, IEquityCardDistributionUserCodesRepository
    {
    }
}
