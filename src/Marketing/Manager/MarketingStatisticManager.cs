/*
 * Creates statistics rows for a marketing activity and overwrites their participant, order and
 * payment figures.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    /// <summary>
    /// 营销活动处理
    /// </summary>
    public class MarketingStatisticManager : CustomDomainService
    {
        public async Task<MarketingStatistic> CreateAsync(Guid marketingId, ShopMarketingType type,int numberOfParticipants, int numberOfOrders, decimal paymentAmount, int numberOfViews, int numberOfShares)
        {
            // Views and shares are set only here, at creation.
            return new MarketingStatistic(Guid.NewGuid(), marketingId, type, numberOfParticipants, numberOfOrders, paymentAmount, numberOfViews, numberOfShares);
        }
        /// <summary>
        /// These values replace the stored ones rather than adding to them, so callers must pass
        /// totals. NumberOfViews and NumberOfShares are left untouched.
        /// </summary>
        public async Task UpdateAsync(MarketingStatistic statistic, int numberOfParticipants,  int numberOfOrders, decimal paymentAmount)
        {
            statistic.NumberOfParticipants = numberOfParticipants;
            statistic.NumberOfOrders = numberOfOrders;
            statistic.PaymentAmount = paymentAmount;
        }
    }
}
