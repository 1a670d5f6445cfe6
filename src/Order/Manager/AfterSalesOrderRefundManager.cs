/*
 * Creates and updates after-sale refund entities in memory. CreateAsync builds a new refund with a
 * generated id and the local current time. The two update methods overwrite status fields on an
 * existing refund. No method here queries or saves through a repository.
 */
using QuaviNia.XTime.Site.Site;
using Volo.Abp.Guids;
using Volo.Abp.MultiTenancy;
using System;
using System.Threading.Tasks;
using JetBrains.Annotations;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Exceptions;
using Volo.Abp.Domain.Repositories;
using System.Linq.Expressions;
using QuaviNia.XTime.Shop.LinkedMall;
using QuaviNia.XTime.Shop.Goods;

namespace QuaviNia.XTime.Shop.Order.Manager
{
    public class AfterSalesOrderRefundManager : CustomDomainService
    {

        public async Task<AfterSalesOrderRefund> CreateAsync(
            [NotNull] Guid afterSalesOrderId,
            [NotNull] string afterSalesOrderNo,
            [NotNull] string refundId,
            [NotNull] string refundNo,
            [CanBeNull] string reason,
            [CanBeNull] string transactionId,
            [CanBeNull] string totalNo,
            Decimal refundMoney,
            RefundStatus refundStatus,
            string user_Received_Account)
        {
            // Every argument is passed through unchanged. The last constructor argument is the
            // creation time, taken from local DateTime.Now, and the method awaits nothing.
            var shopAfterSalesOrderRefund = new AfterSalesOrderRefund(
                   GuidGenerator.Create(),
                   afterSalesOrderId,
                   afterSalesOrderNo,
                   refundId,
                   refundNo,
                   reason,
                   transactionId,
                   totalNo,
                   refundMoney,
                   refundStatus,
                   user_Received_Account,
                   DateTime.Now);
            return shopAfterSalesOrderRefund;
        }

        /// <summary>
        /// 更新退款信息
        /// </summary>
        /// <param name="afterSalesOrderRefund"></param>
        /// <param name="refundId"></param>
        /// <param name="refundStatus"></param>
        /// <param name="user_Received_Account"></param>
        /// <returns></returns>
        public async Task UpdateAsync(AfterSalesOrderRefund afterSalesOrderRefund,
            string refundId,
            RefundStatus refundStatus,
            string user_Received_Account)
        {
            // Replaces RefundId, RefundStatus and User_Received_Account, including with null. The
            // money amount and other creation fields stay as they were.
            afterSalesOrderRefund.RefundId = refundId;
            afterSalesOrderRefund.RefundStatus = refundStatus;
            afterSalesOrderRefund.User_Received_Account = user_Received_Account;

        }
        /// <summary>
        /// Changes only RefundStatus, so any earlier RefundId or receiving account is kept.
        /// </summary>
        public Task UpdateStatusAsync(AfterSalesOrderRefund afterSalesOrderRefund, RefundStatus refundStatus)
        {
            afterSalesOrderRefund.RefundStatus = refundStatus;
            return Task.CompletedTask;
        }

    }
}
