/*
 * Creates and updates refund applications for split payments. CreateNoSaveAsync builds an entity
 * with a Guid.NewGuid id and returns it in a completed task without saving. UpdateStatusAsync
 * changes the status and error text and persists them through the repository.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Order.Manager
{
    public class OrderPaySplitRefundApplyManager : CustomDomainService
    {
        private readonly IOrderPaySplitRefundApplyRepository _orderPaySplitRefundApplyRepository;

        public OrderPaySplitRefundApplyManager(IOrderPaySplitRefundApplyRepository orderPaySplitRefundApplyRepository)
        {
            _orderPaySplitRefundApplyRepository = orderPaySplitRefundApplyRepository;
        }

        public Task<OrderPaySplitRefundApply> CreateNoSaveAsync(Guid afterSaleOrderId,
            Guid? applicationClientId,
            Guid totalOrderId,
            string businessNo,
            string orgTradeId,
            string refundOrderId,
            string refundTradeId,
            int refundAmount,
            string refundReason,
            OrderPaySplitRefundApplyStatus status,
            string errorMsg = "")
        {
            // applicationClientId may be null and is stored as given, and errorMsg is optional.
            return Task.FromResult(new OrderPaySplitRefundApply(
                Guid.NewGuid(),
                afterSaleOrderId,
                applicationClientId,
                totalOrderId,
                businessNo,
                orgTradeId,
                refundOrderId,
                refundTradeId,
                refundAmount,
                refundReason,
                status,
                errorMsg));
        }

        /// <summary>
        /// 状态修改方法
        /// </summary>
        public async Task<OrderPaySplitRefundApply> UpdateStatusAsync(OrderPaySplitRefundApply orderPaySplitRefundApply, OrderPaySplitRefundApplyStatus status, string errorMsg)
        {
            // Status and error text are set together, so a call with a blank error replaces any
            // earlier message. Unlike the create method, this one saves immediately, and the
            // entity returned is whatever the repository's UpdateAsync returns.
            orderPaySplitRefundApply.Status = status;
            orderPaySplitRefundApply.ErrorMsg = errorMsg;
            return await _orderPaySplitRefundApplyRepository.UpdateAsync(orderPaySplitRefundApply).ConfigureAwait(false);
        }
    }
}
