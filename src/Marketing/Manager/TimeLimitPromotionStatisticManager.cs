/*
 * Creates and updates the counters of one time-limited promotion: participants, orders, payment
 * amount, views and shares. Neither method saves the entity.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    /// <summary>
    /// This service has no injected dependencies; it only builds and edits statistic objects.
    /// </summary>
    public class TimeLimitPromotionStatisticManager : CustomDomainService
    {
        /// <summary>
        /// Builds an unsaved statistic with an id from Guid.NewGuid and the given starting
        /// counters.
        /// </summary>
        public async Task<TimeLimitPromotionStatistic> CreateAsync(Guid promotionId, TimeLimitType type, int numberOfParticipants, int numberOfOrders,
            decimal paymentAmount, int numberOfViews, int numberOfShares)
        {
            return new TimeLimitPromotionStatistic(Guid.NewGuid(), promotionId, type, numberOfParticipants, numberOfOrders, paymentAmount, numberOfViews, numberOfShares);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="statistic"></param>
        /// <param name="numberOfParticipants"></param>
        /// <param name="numberOfOrders"></param>
        /// <param name="paymentAmount"></param>
        /// <returns></returns>
        public async Task UpdateAsync(TimeLimitPromotionStatistic statistic, int numberOfParticipants, int numberOfOrders, decimal paymentAmount)
        {
            // Replaces the three counters with the given totals rather than adding to them. For
            // example, passing 5 orders sets NumberOfOrders to 5 whatever it was before. Views and
            // shares stay unchanged.
            statistic.NumberOfParticipants = numberOfParticipants;
            statistic.NumberOfOrders = numberOfOrders;
            statistic.PaymentAmount = paymentAmount;
        }
    }
}
