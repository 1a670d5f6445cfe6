/*
 * Builds split-payment refund record entities in memory and returns them. The caller supplies
 * every field except the id and the creation time.
 */
using System;
using QuaviNia.XTime.Shop.Enum;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Validation;
using QuaviNia.XTime.Common.Helper.IdHelp;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Distribution;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Shop.User;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Order.Manager
{
    /// <summary>
    /// 订单分账退款记录
    /// </summary>
    public class OrderPaySplitRefundRecordsManager : CustomDomainService
    {
        public Task<OrderPaySplitRefundRecords> CreateNoSaveAsync(Guid afterSaleOrderId, Guid totalOrderId, string businessNo, string orgTradeId, string subOutOrderNo,
            string refundOrderId, string refundTradeId, OrderPaySplitRefundStatus status, string message)
        {
            // The id comes from Guid.NewGuid and the creation time from local DateTime.Now.
            // Nothing is persisted here, so the caller must insert the returned record itself. The
            // returned Task is already completed.
            return Task.FromResult(new OrderPaySplitRefundRecords(Guid.NewGuid(), afterSaleOrderId, totalOrderId, businessNo, orgTradeId,
                subOutOrderNo, refundOrderId, refundTradeId, status, message, DateTime.Now));
        }
    }
}
