/*
 * Builds and updates payment split records without saving them. CreateNoSaveAsync and
 * UpdateStatusNoSaveAsync do no I/O and return already completed tasks through Task.FromResult, so
 * persisting is left to the caller.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Order.Manager
{
    public class OrderPaySplitRecordsManager : CustomDomainService
    {
        public Task<OrderPaySplitRecords> CreateNoSaveAsync(
            string merId,
            Guid totalOrderId,
            int totalOrderAmount,
            string businessNo,
            string orgTradeId,
            string splitMerId,
            int splitAmount,
            ShareAfterPayStatus status,
            string splitOutTradeNo = null,
            string errMsg = null,
            string tradeNo = null,
            string splitTradeNo = null)
        {
            // The id comes from Guid.NewGuid rather than GuidGenerator. The optional trade numbers
            // and error message default to null and are stored as passed.
            return Task.FromResult(new OrderPaySplitRecords(
                Guid.NewGuid(),
                merId,
                totalOrderId,
                totalOrderAmount,
                businessNo,
                orgTradeId,
                splitMerId,
                splitAmount,
                status,
                splitOutTradeNo,
                errMsg,
                null,
                tradeNo,
                splitTradeNo));
        }

        public Task<OrderPaySplitRecords> UpdateStatusNoSaveAsync(
            OrderPaySplitRecords orderPaySplitRecords,
            string splitTradeNo,
            ShareAfterPayStatus status)
        {
            // Overwrites the split trade number even when the new value is null, and stamps
            // LastModificationTime with local DateTime.Now.
            orderPaySplitRecords.SplitTradeNo = splitTradeNo;
            orderPaySplitRecords.Status = status;
            orderPaySplitRecords.LastModificationTime = DateTime.Now;
            return Task.FromResult(orderPaySplitRecords);
        }
    }
}
