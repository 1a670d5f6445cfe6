/*
 * Creates payment records for orders. CreateAsync wraps the transaction details in a new
 * OrderPayments with a GuidGenerator id, doing no lookups and no save.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Order.Manager
{
    public class OrderPaymentManager : CustomDomainService
    {
        private readonly IOrderPaymentsRepository _orderPaymentsRepository;


        public OrderPaymentManager(IOrderPaymentsRepository orderPaymentsRepository)
        {
            _orderPaymentsRepository = orderPaymentsRepository;
        }

        public async Task<OrderPayments> CreateAsync(Guid orderId, string transactionId, int? payerTotal, PaymentStatus payStatus, DateTime time)
        {
            // A missing payer total is stored as 0, so afterwards a null amount cannot be told
            // apart from a zero payment.
            return new OrderPayments(
                    GuidGenerator.Create(),
                    orderId,
                    transactionId,
                    payerTotal ?? 0,
                    payStatus,
                    time);
        }
    }
}
