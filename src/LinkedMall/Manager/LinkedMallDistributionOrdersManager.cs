/*
 * Creates a LinkedMallDistributionOrders entity that pairs a total order id and an order id with
 * raw request and response strings, a newly generated id and the local current time; nothing is
 * saved.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.Domain.Services;

namespace QuaviNia.XTime.Shop.LinkedMall.Manager;

public class LinkedMallDistributionOrdersManager : CustomDomainService
{
    public async Task<LinkedMallDistributionOrders> CreateAsync(
        Guid totalOrderId,
        Guid orderId,
        string request,
        string response
        )
    { 
        return new LinkedMallDistributionOrders(
            GuidGenerator.Create(),
            totalOrderId,
            orderId,
            request,
            response,
            DateTime.Now);
    
    }
}
