/*
 * Guid-keyed ABP repository for TimeLimitPromotionGoods; the interface and the
 * MemoryRepository-based class add nothing to the generic members.
 */
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Shop.Marketing
{
    public interface ITimeLimitPromotionGoodsRepository : IRepository<TimeLimitPromotionGoods, Guid>
    {
    }

    public class TimeLimitPromotionGoodsRepository : MemoryRepository<TimeLimitPromotionGoods, Guid>, ITimeLimitPromotionGoodsRepository
    {
    }
}
