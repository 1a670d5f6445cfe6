/*
 * Declares the Guid-keyed BfMerchantRegister repository; its implementation inherits everything
 * from MemoryRepository.
 */
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Shop.Service
{
    public interface IBfMerchantRegisterRepository : IRepository<BfMerchantRegister, Guid>
    {
    }

    public class BfMerchantRegisterRepository : MemoryRepository<BfMerchantRegister, Guid>, IBfMerchantRegisterRepository
    {
    }
}
