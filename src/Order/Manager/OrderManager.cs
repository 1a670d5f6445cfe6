/*
 * Creates new orders and changes their status. CreateAsync validates the site and channel codes
 * and reads the caller's orders still waiting for payment, which may cause it to refuse the new
 * order. It then generates a business order number and returns an unsaved Orders entity in the
 * WaitPaying state. SetStatus assigns a status after checking that it is a named OrderStatus
 * value.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp;
using QuaviNia.XTime.Common.Helper.IdHelp;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Site.Site;
using QuaviNia.XTime.Shop.Goods;
using QuaviNia.XTime.Shop.User;

namespace QuaviNia.XTime.Shop.Order.Manager
{
    public class OrderManager : CustomDomainService
    {
        private readonly IChannelsRepository _channelRepository;
        private readonly ISitesRepository _sitesRepository;
        private readonly IGoodsRepository _goodsRepository;
        private readonly IGoodsSkuRepository _goodsSkuRepository;
        private readonly IUserAddressesRepository _userAddressesRepository;
        private readonly IOrderGoodsRepository _orderGoodsRepository;
        private readonly IOrdersRepository _ordersRepository;

        public OrderManager(IChannelsRepository channelRepository, ISitesRepository sitesRepository, IGoodsRepository goodsRepository, IGoodsSkuRepository goodsSkuRepository, IUserAddressesRepository userAddressesRepository, IOrderGoodsRepository orderGoodsRepository, IOrdersRepository ordersRepository)
        {
            _channelRepository = channelRepository;
            _sitesRepository = sitesRepository;
            _goodsRepository = goodsRepository;
            _goodsSkuRepository = goodsSkuRepository;
            _userAddressesRepository = userAddressesRepository;
            _orderGoodsRepository = orderGoodsRepository;
            _ordersRepository = ordersRepository;
        }

        /// <summary>
        /// checkStatus and isShop together control the unpaid-order guard. With the defaults (true,
        /// false), the guard never throws.
        /// </summary>
        public async Task<Orders> CreateAsync(Guid? userId, string channelCode, string siteCode, OrderType type, OrderCategory category, DeliveryType deliveryType, string message, Guid goodsId
            , int goodsCount, decimal totalAmount, decimal totalPayMoney, int usedPoints, bool checkStatus = true, bool isShop = false)
        {
            var site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false);
            if (site == null)
            {
                throw new BusinessException("site 不存在");
            }

            var channel = await _channelRepository.FindAsync(x => x.Code == channelCode).ConfigureAwait(false);
            if (channel == null)
            {
                throw new BusinessException("channelCode 不存在");
            }
            // This query runs on every call, even when checkStatus is false. It matches on
            // CreatorId, so a null userId is compared against null.
            var orders = await _ordersRepository
                .GetListAsync(x => x.CreatorId == userId && x.Status == OrderStatus.WaitPaying).ConfigureAwait(false);

            if (checkStatus)
            {
                // Throws only when isShop is true and at least one WaitPaying order exists. For
                // example, checkStatus true, isShop true and one waiting order rejects the
                // request, while the same call with isShop false lets it through.
                if (!orders.IsNullOrEmpty() & isShop)
                {
                    throw new BusinessException("存在未付款订单,不能再次下单");
                }
            }

            // The number is built from the next id of a new IdWorkHelper instance, converted to a
            // string and passed to CreateBusinessNo.
            string orderNo = IdWorkHelper.CreateBusinessNo(IdWorkHelper.Create().NextId().ToString());

            // The new order starts as WaitPaying, NotPaid, WaitCollect and NotEvaluate, with
            // source PC. Its time fields are DateTime.MinValue. The only amounts taken from the
            // request are goodsCount, totalAmount and totalPayMoney.
            return new Orders(
                    GuidGenerator.Create(),
                    site.Id,
                    siteCode,
                    channel.Id,
                    channelCode,
                    orderNo,
                    type,
                    category,
                    OrderStatus.WaitPaying,
                    PaymentStatus.NotPaid,
                    deliveryType,
                    DeliveryStatus.WaitCollect,
                    EvaluateStatus.NotEvaluate,
                    message,
                    string.Empty,
                    goodsCount,
                    totalAmount,
                    0,
                    0,
                    0,
                    totalPayMoney,
                    0,
                    0,
                    0,
                    DateTime.MinValue,
                    DateTime.MinValue,
                    DateTime.MinValue,
                    DateTime.MinValue,
                    DateTime.MinValue,
                    false,
                    true, true, false,
                    Guid.Empty, 0,
                    AfterSaleStatus.No,
                    OrderSource.PC, 0,
                    0,
                    0,
                    0,
                    0,
                    0,
                    0
                    );
        }

        public async Task SetStatus(Orders order, OrderStatus status)
        {
            // Enum.IsDefined rejects numbers cast to OrderStatus that match no member, such as
            // (OrderStatus)999; the second ArgumentException argument is the parameter name. A
            // valid value is assigned without checking the current status, so any transition is
            // allowed.
            if (!System.Enum.IsDefined(typeof(OrderStatus), status)) throw new ArgumentException("{0}类型不正确。", nameof(status));

            order.Status = status;
        }
    }
}
