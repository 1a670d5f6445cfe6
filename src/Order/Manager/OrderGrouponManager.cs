/*
 * Creates the groupon link for an order. CreateAsync wraps the passed ids and name in a new
 * OrderGroupon with a GuidGenerator id, doing no lookups or checks and finishing synchronously
 * despite being async.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Goods;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Order.Manager
{
    public class OrderGrouponManager : CustomDomainService
    {
        public OrderGrouponManager()
        {
        }

        public async Task<OrderGroupon> CreateAsync(Guid totalOrderId, Guid userGrouponId, Guid grouponId, string grouponName)
        {
            return new OrderGroupon(
                GuidGenerator.Create(),
                totalOrderId,
                userGrouponId,
                grouponId,
                grouponName
                );
        }
    }
}
