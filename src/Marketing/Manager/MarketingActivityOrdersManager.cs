/*
 * Creates marketing-activity order records and changes the order status or payment status of an
 * entity the caller supplies, without saving anything itself.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    public class MarketingActivityOrdersManager : CustomDomainService
    {
        public async Task<MarketingActivityOrders> CreateAsync(Guid totalOrderId, Guid marketingId, Guid goodsId, Guid skuId,
            int goodSkuCount, decimal totalPayMoney, Guid userId, OrderStatus orderStatus, PaymentStatus paymentStatus)
        {
            // The id comes from the domain service's GuidGenerator. The creation time comes from
            // DateTime.Now, which is local server time rather than UTC.
            return new MarketingActivityOrders(GuidGenerator.Create(), totalOrderId, marketingId, goodsId, skuId,
                goodSkuCount, totalPayMoney, userId, orderStatus, paymentStatus, DateTime.Now);
        }
        public async Task UpdateTotalOrderStatus(MarketingActivityOrders marketingActivityOrders, OrderStatus orderStatus)
        {
            marketingActivityOrders.OrderStatus = orderStatus;
        }
        public async Task UpdateTotalOrderPaymentStatus(MarketingActivityOrders marketingActivityOrders, PaymentStatus PaymentStatus)
        {
            marketingActivityOrders.PaymentStatus = PaymentStatus;
        }
    }
}
