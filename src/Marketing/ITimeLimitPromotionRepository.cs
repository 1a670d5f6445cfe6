/*
 * Guid-keyed ABP repository for TimeLimitPromotion; the interface and the MemoryRepository-based
 * class add no members of their own.
 */
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Shop.Marketing
{
    public interface ITimeLimitPromotionRepository : IRepository<TimeLimitPromotion, Guid>
    {
    }

    public class TimeLimitPromotionRepository : MemoryRepository<TimeLimitPromotion, Guid>, ITimeLimitPromotionRepository
    {
    }
}
