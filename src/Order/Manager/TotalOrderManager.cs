/*
 * Domain service that builds three order entities (the total order, the order and the order goods
 * line) and provides one setter per field for later changes. Each create method first resolves the
 * site and channel codes through the repositories and throws a plain Exception when either code is
 * unknown. It then passes the resolved ids, together with the caller's values, to the entity
 * constructor. The update methods only assign fields on the instance passed in. They validate
 * nothing, touch no repository and save nothing, and since they are async with no awaits they
 * complete synchronously.
 */
using System;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Site.Site;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Validation;
using QuaviNia.XTime.Common.Helper.IdHelp;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Distribution;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Shop.User;

namespace QuaviNia.XTime.Shop.Order.Manager
{
    /// <summary>
    /// 订单
    /// </summary>
    public class TotalOrderManager : CustomDomainService
    {
        /// <summary>
        /// Used only for the code-to-id lookups in the three create methods.
        /// </summary>
        private readonly ISitesRepository _sitesRepository;
        private readonly IChannelsRepository _channelRepository;

        public TotalOrderManager(ISitesRepository sitesRepository, IChannelsRepository channelRepository)
        {
            _sitesRepository = sitesRepository;
            _channelRepository = channelRepository;
        }
        /// <summary>
        /// 订单总表
        /// </summary>
        public async Task<TotalOrders> CreateShopTotalOrdersAsync(Guid id,
            string siteCode,
            string channelCode,
            OrderStatus status,
            PaymentStatus paymentStatus,
            DeliveryType deliveryType,
            decimal totalAmount,
            decimal totalDeliveryMoney,
            decimal promotionMoney,
            decimal totalPayMoney,
            decimal pointsDeductionMoney,
            int usedPoints,
            DateTime payDate,
            DateTime deliveryTime,
            DeliveryStatus deliveryStatus,
            DateTime signTime,
            DateTime finishTime,
            DateTime closeTime,
            EvaluateStatus evaluateStatus,
            decimal fullMuchDiscountAmount,
             decimal nthDiscountAmount,
             decimal packageDiscountAmount,
             decimal timeLimitAmount,
             decimal groupBuyDiscountAmount,
             decimal extraBuyAmount,
             decimal secKillAmount,
             OrderCategory category,
             AfterSaleStatus afterSaleStatus,
             OrderType type
            )
        {
            // The site check comes first, so when both codes are wrong, the site message is the
            // one thrown.
            var site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false);
            if (site == null) throw new Exception("Site 不存在!");

            var channel =
               await _channelRepository.FindAsync(x => x.Code == channelCode).ConfigureAwait(false);
            // After both checks pass, a business order number is built by passing a new
            // IdWorkHelper generator's NextId, turned into a string, to CreateBusinessNo.
            if (channel == null) throw new Exception("ChannelCode 不存在!");

            //生成订单编号
            string totalNo = IdWorkHelper.CreateBusinessNo(IdWorkHelper.Create().NextId().ToString());

            // In the two slots after totalPayMoney, the constructor receives 0 and then
            // totalPayMoney again. For example, a pay amount of 120.00 goes in as 120.00, 0,
            // 120.00; the TotalOrders constructor decides which properties those slots fill. The
            // siteCode and channelCode arguments are stored as passed, not re-read from the found
            // records.
            return new TotalOrders(id, site.Id, siteCode, channel.Id, channelCode, totalNo, status, paymentStatus, deliveryType, totalAmount, totalDeliveryMoney, promotionMoney, totalPayMoney, 0, totalPayMoney, pointsDeductionMoney, usedPoints, payDate, deliveryTime, deliveryStatus, signTime, finishTime, closeTime, evaluateStatus, fullMuchDiscountAmount, nthDiscountAmount, packageDiscountAmount, timeLimitAmount, groupBuyDiscountAmount, extraBuyAmount, secKillAmount,category, afterSaleStatus, type);
        }

        /// <summary>
        /// Rewrites the pay amount and the promotion money together. AdjustMoney is not touched, so
        /// a caller adjusting a price sets it separately with UpdateShopTotalOrderAdjustMoney.
        /// </summary>
        public async Task UpdateShopTotalOrderPrice(TotalOrders totalOrders, decimal actualPrice, decimal promotionMoney)
        {
            totalOrders.TotalPayMoney = actualPrice;
            totalOrders.PromotionMoney = promotionMoney;
        }
        public async Task UpdateShopTotalOrderStatus(TotalOrders totalOrders, OrderStatus orderStatus)
        {
            totalOrders.Status = orderStatus;
            // Only a change to Completed stamps FinishTime with local DateTime.Now. Other statuses
            // keep any earlier finish time, and setting Completed a second time moves it to the
            // later call.
            if (orderStatus == OrderStatus.Completed)
            {
                totalOrders.FinishTime = DateTime.Now;
            }
        }
        /// <summary>
        /// This setter and the ones after it each assign one field with no checks. For example, a
        /// negative amount or a close time earlier than the pay date is stored as given.
        /// </summary>
        public async Task UpdateShopTotalOrderTotalPayMoney(TotalOrders totalOrders, decimal TotalPayMoney)
        {
            totalOrders.TotalPayMoney = TotalPayMoney;
        }
        public async Task UpdateShopTotalOrderAdjustMoney(TotalOrders totalOrders, decimal AdjustMoney)
        {
            totalOrders.AdjustMoney = AdjustMoney;
        }
        public async Task UpdateShopTotalOrderPayDate(TotalOrders totalOrders, DateTime PayDate)
        {
            totalOrders.PayDate = PayDate;
        }
        public async Task UpdateShopTotalOrderPaymentStatus(TotalOrders totalOrders, PaymentStatus PaymentStatus)
        {
            totalOrders.PaymentStatus = PaymentStatus;
        }
        public async Task UpdateShopTotalOrderCloseTime(TotalOrders totalOrders, DateTime CloseTime)
        {
            totalOrders.CloseTime = CloseTime;
        }
        public async Task UpdateShopTotalOrderDeliveryStatus(TotalOrders totalOrders, DeliveryStatus DeliveryStatus)
        {
            totalOrders.DeliveryStatus = DeliveryStatus;
        }
        public async Task UpdateShopTotalOrderDeliveryTime(TotalOrders totalOrders, DateTime DeliveryTime)
        {
            totalOrders.DeliveryTime = DeliveryTime;
        }
        public async Task UpdateShopTotalOrderSignTime(TotalOrders totalOrders, DateTime SignTime)
        {
            totalOrders.SignTime = SignTime;
        }
        public async Task UpdateShopTotalOrderFinishTime(TotalOrders totalOrders, DateTime FinishTime)
        {
            // Sets FinishTime directly, independent of the automatic stamp in
            // UpdateShopTotalOrderStatus.
            totalOrders.FinishTime = FinishTime;
        }

        /// <summary>
        /// 订单主表
        /// </summary>
        public async Task<Orders> CreateShopOrdersAsync(
            Guid id,
            string siteCode,
            string channelCode,
            string no,
            OrderType type,
            OrderCategory category,
            OrderStatus status,
            PaymentStatus paymentStatus,
            DeliveryType deliveryType,
            DeliveryStatus deliveryStatus,
            EvaluateStatus evaluateStatus,
            string message,
            string remark,
            int goodsCount,
            decimal totalAmount,
            decimal deliveryMoney,
            decimal promotionMoney,
            decimal adjustMoney,
            decimal totalPayMoney,
            decimal balancePayMoney,
            decimal pointsDeductionMoney,
            int usedPoints,
            DateTime payDate,
            DateTime deliveryTime,
            DateTime signTime,
            DateTime finishTime,
            DateTime closeTime,
            bool isLock,
            bool isEvaluate,
            bool isEnableRefund,
            bool isInvoice,
            Guid totalOrderId,
            AfterSaleStatus afterSaleStatus,
            OrderSource orderSource,
            decimal fullMuchDiscountAmount,
             decimal nthDiscountAmount,
             decimal packageDiscountAmount,
             decimal timeLimitAmount,
             decimal groupBuyDiscountAmount,
             decimal extraBuyAmount,
             decimal secKillAmount)
        {
            // Uses the same site-then-channel lookup as the total order. Unlike the total order,
            // the order number is not generated here; it is taken from the no argument.
            var site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false);
            if (site == null) throw new Exception("Site 不存在!");

            var channel =
               await _channelRepository.FindAsync(x => x.Code == channelCode).ConfigureAwait(false);
            if (channel == null) throw new Exception("ChannelCode 不存在!");

            // totalPayMoney is passed twice: once in its own slot and again right after
            // totalOrderId, so that second slot starts equal to the pay amount. The creation time
            // is not stamped here.
            return new Orders(id, site.Id, siteCode, channel.Id, channelCode, no, type, category, status, paymentStatus, deliveryType, deliveryStatus, evaluateStatus, message, remark, goodsCount, totalAmount, deliveryMoney, promotionMoney, adjustMoney, totalPayMoney, balancePayMoney, pointsDeductionMoney, usedPoints, payDate, deliveryTime, signTime, finishTime, closeTime, isLock, isEvaluate, isEnableRefund, isInvoice, totalOrderId, totalPayMoney, afterSaleStatus, orderSource, fullMuchDiscountAmount, nthDiscountAmount, packageDiscountAmount, timeLimitAmount, groupBuyDiscountAmount, extraBuyAmount, secKillAmount);
        }

        /// <summary>
        /// Beyond the pay amount and the promotion money, this order-level variant also records
        /// adjustBeforeMoney, which the total-order variant does not set.
        /// </summary>
        public async Task UpdateShopOrderPrice(Orders orders, decimal actualPrice, decimal promotionMoney, decimal adjustBeforeMoney)
        {
            orders.TotalPayMoney = actualPrice;
            orders.PromotionMoney = promotionMoney;
            orders.AdjustBeforeMoney = adjustBeforeMoney;
        }
        public async Task UpdateShopOrderTotalPayMoney(Orders orders, decimal TotalPayMoney)
        {
            orders.TotalPayMoney = TotalPayMoney;
        }
        public async Task UpdateShopOrderAdjustMoney(Orders orders, decimal AdjustMoney)
        {
            orders.AdjustMoney = AdjustMoney;
        }
        /// <summary>
        /// Works like UpdateShopTotalOrderStatus, with Completed stamping FinishTime with local
        /// DateTime.Now. Updating an order does not change its total order here, so callers keep
        /// the two in step themselves.
        /// </summary>
        public async Task UpdateShopOrderStatus(Orders orders, OrderStatus orderStatus)
        {
            orders.Status = orderStatus;
            if (orderStatus == OrderStatus.Completed)
            {
                orders.FinishTime = DateTime.Now;
            }
        }
        public async Task UpdateShopOrderPayDate(Orders orders, DateTime PayDate)
        {
            orders.PayDate = PayDate;
        }
        public async Task UpdateShopOrderPaymentStatus(Orders orders, PaymentStatus PaymentStatus)
        {
            orders.PaymentStatus = PaymentStatus;
        }
        public async Task UpdateShopOrderCloseTime(Orders orders, DateTime CloseTime)
        {
            orders.CloseTime = CloseTime;
        }
        public async Task UpdateShopOrderDeliveryTime(Orders orders, DateTime DeliveryTime)
        {
            orders.DeliveryTime = DeliveryTime;
        }
        public async Task UpdateShopOrderDeliveryStatus(Orders orders, DeliveryStatus DeliveryStatus)
        {
            orders.DeliveryStatus = DeliveryStatus;
        }
        /// <summary>
        /// Overwrites the remark entirely; a null or empty argument clears it.
        /// </summary>
        public async Task UpdateShopOrderRemark(Orders orders, string Remark)
        {
            orders.Remark = Remark;
        }
        public async Task UpdateShopOrderSignTime(Orders orders, DateTime SignTime)
        {
            orders.SignTime = SignTime;
        }
        public async Task UpdateShopOrderFinishTime(Orders orders, DateTime FinishTime)
        {
            orders.FinishTime = FinishTime;
        }

        /// <summary>
        /// 订单商品表
        /// </summary>
        public async Task<OrderGoods> CreateShopOrderGoodsAsync(
            string siteCode,
            string channelCode,
            Guid orderId,
            string orderNo,
            Guid userId,
            Guid goodsId,
            string goodsCode,
            string goodsName,
            Guid skuId,
            string skuCode,
            string skuName,
            string skuThumb,
            GoodsType type,
            decimal costPrice,
            decimal price,
            int count,
            bool isGift,
            decimal promotionMoney,
            Guid? firstDistributionUserId,
            Guid? secondDistributionUserId,
            Guid? marketingId,
            OrderStatus orderStatus,
            decimal equityCardPrice,
            string equityCard,
            decimal actualPrice,
            string specifications,
            AfterSaleStatus afterSaleStatus,
            decimal pointsDeductionMoney,
            int usedPoints,
            bool isDistribution,
            decimal fullMuchDiscountAmount,
             decimal nthDiscountAmount,
             decimal packageDiscountAmount,
             decimal timeLimitAmount,
             decimal groupBuyDiscountAmount,
             decimal extraBuyAmount,
             decimal secKillAmount,
             OrderGoodsType orderGoodsType,
             string title,
            int normalCount,
            decimal normalAmount,
             int marketingCount,
            decimal marketingAmount
            )
        {
            // Goods lines get a fresh id from GuidGenerator rather than a caller-supplied one,
            // unlike the two order create methods.
            var site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false);
            if (site == null) throw new Exception("Site 不存在!");

            var channel =
               await _channelRepository.FindAsync(x => x.Code == channelCode).ConfigureAwait(false);
            if (channel == null) throw new Exception("ChannelCode 不存在!");

            // After the caller's values come normalAmount twice, marketingAmount twice, then
            // actualPrice and 0; the creation time is local DateTime.Now. For example,
            // normalAmount 50 and marketingAmount 30 go in as 50, 50, 30, 30. The OrderGoods
            // constructor decides which properties the repeated slots fill.
            return new OrderGoods(GuidGenerator.Create(), site.Id, siteCode, channel.Id, channelCode, orderId, orderNo, userId, goodsId, goodsCode, goodsName, skuId, skuCode, skuName, skuThumb, type, costPrice, price, count, isGift, promotionMoney, firstDistributionUserId, secondDistributionUserId, marketingId, DateTime.Now, orderStatus, equityCardPrice, equityCard, actualPrice, specifications, afterSaleStatus, pointsDeductionMoney, usedPoints, isDistribution, fullMuchDiscountAmount, nthDiscountAmount, packageDiscountAmount, timeLimitAmount, groupBuyDiscountAmount, extraBuyAmount, secKillAmount, orderGoodsType, title, normalCount, normalAmount, normalAmount, marketingCount, marketingAmount, marketingAmount, actualPrice, 0);
        }

        /// <summary>
        /// Changes ActualPrice and PromotionMoney only. NormalAmount and MarketingAmount are not
        /// recomputed and need their own setters below.
        /// </summary>
        public async Task UpdateShopOrderGoodsPrice(OrderGoods orderGoods, decimal actualPrice, decimal promotionMoney)
        {
            orderGoods.ActualPrice = actualPrice;
            orderGoods.PromotionMoney = promotionMoney;
        }

        public async Task UpdateShopOrderGoodsActualPrice(OrderGoods orderGoods, decimal actualPrice)
        {
            orderGoods.ActualPrice = actualPrice;
        }
        /// <summary>
        /// Sets only the goods line's own status. The order's status is changed through
        /// UpdateShopOrderStatus and is not touched here.
        /// </summary>
        public async Task UpdateShopOrderGoodsOrderStatus(OrderGoods orderGoods, OrderStatus orderStatus)
        {
            orderGoods.OrderStatus = orderStatus;
        }
        public async Task UpdateShopOrderGoodsAfterSaleStatus(OrderGoods orderGoods, AfterSaleStatus afterSaleStatus)
        {
            orderGoods.AfterSaleStatus = afterSaleStatus;
        }

        /// <summary>
        /// Flips the distribution flag alone and leaves the first and second distribution user ids
        /// as they were.
        /// </summary>
        public async Task UpdateShopOrderGoodsIsDistribution(OrderGoods orderGoods, bool isDistribution)
        {
            orderGoods.IsDistribution = isDistribution;
        }

        /// <summary>
        /// Takes a non-nullable Guid although the create method accepts null distribution users, so
        /// this setter and the second-level one cannot clear the field back to null.
        /// </summary>
        public async Task UpdateShopOrderGoodsFirstDistributionUserId(OrderGoods orderGoods, Guid firstDistributionUserId)
        {
            orderGoods.FirstDistributionUserId = firstDistributionUserId;
        }

        public async Task UpdateShopOrderGoodsSecondDistributionUserId(OrderGoods orderGoods, Guid secondDistributionUserId)
        {
            orderGoods.SecondDistributionUserId = secondDistributionUserId;
        }
        public async Task UpdateShopOrderGoodsAdjustMoney(OrderGoods orderGoods, decimal AdjustMoney)
        {
            orderGoods.AdjustMoney = AdjustMoney;

        }
        /// <summary>
        /// NormalAmount and MarketingAmount are set independently, and these setters do not keep
        /// them consistent with ActualPrice or with each other.
        /// </summary>
        public async Task UpdateShopOrderGoodsNormalAmount(OrderGoods orderGoods, decimal normalAmount)
        {
            orderGoods.NormalAmount = normalAmount;
        }
        public async Task UpdateShopOrderGoodsMarketingAmount(OrderGoods orderGoods, decimal marketingAmount)
        {
            orderGoods.MarketingAmount = marketingAmount;
        }



    }
}
