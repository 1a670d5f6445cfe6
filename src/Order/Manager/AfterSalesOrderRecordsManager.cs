/*
 * Builds after-sale order record entities and writes their negotiation-history text. CreateAsync
 * constructs a record, then looks up the site and then the channel by code, copying each one's Id
 * and Code onto it and throwing if either is missing. NegotiationHistory picks a message from
 * three inputs: the record's status, the after-sale order's type and the operator type. HtmlText
 * encodes every value inserted into it, and ShopOrderAddress or ShopOrderGoodsAddress supply the
 * addresses it needs. The address helpers return a "/" placeholder instead of throwing when data
 * is missing or a lookup fails, and nothing here saves an entity to a repository.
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
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using QuaviNia.XTime.Shop.LinkedMall;
using QuaviNia.XTime.Shop.Goods;
using QuaviNia.XTime.Shop.Supplier;
using QuaviNia.XTime.Site.Common;

namespace QuaviNia.XTime.Shop.Order.Manager
{
    public class AfterSalesOrderRecordsManager : CustomDomainService
    {
        /// <summary>
        /// These repositories are only read from, through FindAsync or GetQueryableAsync; results
        /// are copied onto entities or into message text.
        /// </summary>
        private readonly ISitesRepository _sitesRepository;
        private readonly IChannelsRepository _channelRepository;
        private readonly IOrderAddressesRepository _orderAddressesRepository;
        private readonly IGoodsRepository _goodsRepository;
        private readonly ISupplierRepository _supplierRepository;
        private readonly IRegionsRepository _regionsRepository;
        private readonly ILinkedMallSubOrderAfterSaleRepository _linkedMallOrderAfterSaleRepository;
        public AfterSalesOrderRecordsManager(
            ISitesRepository sitesRepository,
            IChannelsRepository channelRepository,
            IOrderAddressesRepository orderAddressesRepository,
            IGoodsRepository goodsRepository,
            ISupplierRepository supplierRepository,
            IRegionsRepository regionsRepository,
            ILinkedMallSubOrderAfterSaleRepository linkedMallOrderAfterSaleRepository)
        {
            _sitesRepository = sitesRepository;
            _channelRepository = channelRepository;
            _orderAddressesRepository = orderAddressesRepository;
            _goodsRepository = goodsRepository;
            _supplierRepository = supplierRepository;
            _regionsRepository = regionsRepository;
            _linkedMallOrderAfterSaleRepository = linkedMallOrderAfterSaleRepository;
        }

        /// <summary>
        /// Returns an unsaved record whose SiteId and ChannelId are resolved from the given codes,
        /// so a missing site or channel fails creation with an exception.
        /// </summary>
        public async Task<AfterSalesOrderRecords> CreateAsync(
            [NotNull] string siteCode,
            [NotNull] string channelCode,
            [NotNull] Guid afterSalesOrderId,
            [NotNull] string afterSalesOrderNo,
            AfterSaleType afterSaleType,
            AfterSaleStatus afterSaleStatus,
            string userMessage,
            string businessMessage,
            string systemMessage,
            Guid logisticsId,
            string logisticsName,
            string logisticsNo,
            string logisticsInfo,
            string userName,
            string address,
            string mobile,
            OperatorType operatorType,
            string negotiationHistory)
        {
            // SiteId and ChannelId start as Guid.Empty and are filled by the two lookups below.
            // The creation time is local DateTime.Now, and negotiationHistory is stored exactly as
            // passed.
            var shopAfterSalesOrderRecords = new AfterSalesOrderRecords(
                   GuidGenerator.Create(), Guid.Empty, siteCode, Guid.Empty, channelCode, afterSalesOrderId, afterSalesOrderNo, afterSaleType, afterSaleStatus, userMessage, businessMessage, systemMessage,
                   logisticsId, logisticsName, logisticsNo, logisticsInfo, userName, address, mobile, operatorType, DateTime.Now, negotiationHistory
                );
            // The site is resolved before the channel, so an unknown site throws before any
            // channel query runs. Either failure leaves the half-built record unreturned.
            await SetSiteCodeAsync(shopAfterSalesOrderRecords, siteCode).ConfigureAwait(false);
            await SetChannelCodeAsync(shopAfterSalesOrderRecords, channelCode).ConfigureAwait(false);
            return shopAfterSalesOrderRecords;
        }
        /// <summary>
        /// Matches the site by exact Code equality. It overwrites both SiteId and SiteCode, so the
        /// record always carries the stored site's own code.
        /// </summary>
        private async Task SetSiteCodeAsync(AfterSalesOrderRecords afterSalesOrderRecords, string siteCode)
        {
            var site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false);
            if (site == null)
            {
                throw new DataNotExistsErrorException("site");
            }

            afterSalesOrderRecords.SiteId = site.Id;
            afterSalesOrderRecords.SiteCode = site.Code;
        }
        /// <summary>
        /// Same pattern as the site lookup: an unknown code throws DataNotExistsErrorException
        /// naming "channel".
        /// </summary>
        private async Task SetChannelCodeAsync(AfterSalesOrderRecords afterSalesOrderRecords, string channelCode)
        {
            var channel = await _channelRepository.FindAsync(x => x.Code == channelCode).ConfigureAwait(false);
            if (channel == null)
            {
                throw new DataNotExistsErrorException("channel");
            }
            afterSalesOrderRecords.ChannelId = channel.Id;
            afterSalesOrderRecords.ChannelCode = channel.Code;

        }
        /// <summary>
        /// Assigns synchronously. Null is accepted and clears the field, and the returned task is
        /// already complete.
        /// </summary>
        public async Task UpdateLogisticsInfo(AfterSalesOrderRecords afterSalesOrderRecords, string? logisticsInfo)
        {
            afterSalesOrderRecords.LogisticsInfo = logisticsInfo;
        }

        /// <summary>
        /// Chooses one message from the record's AfterSaleStatus and, inside several statuses, from
        /// the order's AfterSaleType or the operator type. It then assigns the message to the
        /// record. Every message starts with the OperatorName label, and user-supplied text goes
        /// through HtmlText because the messages embed &lt;br/&gt; markup. A combination with no
        /// matching branch stores an empty string, replacing any earlier history. For example,
        /// status Return with operator Manage matches neither inner branch.
        /// </summary>
        public async Task NegotiationHistory(AfterSalesOrders afterSalesOrders, AfterSalesOrderRecords afterSalesOrderRecords, AfterSalesOrderGoods shopAfterSalesOrderGoods, string userName, OperatorType operatorType)
        {
            // Stays empty for unlisted statuses and unmatched inner cases, and that empty value is
            // what gets written at the end.
            var negotiationHistory = string.Empty;
            switch (afterSalesOrderRecords.AfterSaleStatus)
            {
                //创建退款申请
                case AfterSaleStatus.CreateRefunds:
                    // An empty or null user message is shown as "/" rather than left blank. The
                    // same substitution is used in every message that quotes UserMessage.
                    negotiationHistory = $"{OperatorName(operatorType)}{HtmlText(userName)}于{DateTime.Now.ToString("yyyy年MM月dd日 HH:mm:ss")}创建了退款申请，无需退货。<br/>【内容】退款说明：{HtmlText(afterSalesOrderRecords.UserMessage.IsNullOrEmpty() ? "/" : afterSalesOrderRecords.UserMessage)}。";
                    break;
                //创建退货
                case AfterSaleStatus.CreateRefunded:
                    // The address here is the buyer's shipping address from the original order,
                    // fetched via OrderId. If it is missing, "/" is shown.
                    negotiationHistory = $"{OperatorName(operatorType)}{HtmlText(userName)}于{DateTime.Now.ToString("yyyy年MM月dd日 HH:mm:ss")}创建了退货申请。<br/>【内容】退货商品：{HtmlText(shopAfterSalesOrderGoods.GoodsName)}，退货数量：{afterSalesOrders.AfterSalesCount}，收货地址：{HtmlText(await ShopOrderAddress(afterSalesOrders.OrderId).ConfigureAwait(false))}，退货原因：{HtmlText(afterSalesOrders.AfterSaleReason)}，退货说明：{HtmlText(afterSalesOrderRecords.UserMessage.IsNullOrEmpty() ? "/" : afterSalesOrderRecords.UserMessage)}。";
                    break;
                //创建换货
                case AfterSaleStatus.CreateExchanged:
                    negotiationHistory = $"{OperatorName(operatorType)}{HtmlText(userName)}于{DateTime.Now.ToString("yyyy年MM月dd日 HH:mm:ss")}创建了换货申请。<br/>【内容】换货商品：{HtmlText(shopAfterSalesOrderGoods.GoodsName)}，换货数量：{afterSalesOrders.AfterSalesCount}，收货地址：{HtmlText(await ShopOrderAddress(afterSalesOrders.OrderId).ConfigureAwait(false))}，换货原因：{HtmlText(afterSalesOrders.AfterSaleReason)}，换货说明：{HtmlText(afterSalesOrderRecords.UserMessage.IsNullOrEmpty() ? "/" : afterSalesOrderRecords.UserMessage)}。";
                    break;
                //同意
                case AfterSaleStatus.UnblockSuccess:
                    // Approval messages differ by type. Only the return and exchange types fetch a
                    // return address, taken from the goods' supplier or linked-mall record through
                    // ShopOrderGoodsAddress.
                    switch (afterSalesOrders.AfterSaleType)
                    {
                        case AfterSaleType.OnlyRefund:
                            negotiationHistory = $"{OperatorName(operatorType)}商品拦截成功，商家同意退款申请。";
                            break;
                        case AfterSaleType.OnlyRefundAndReturn:
                            // Uses the after-sales order's own Id, not the record's
                            // AfterSalesOrderId, to find a linked-mall after-sale entry.
                            var address = await ShopOrderGoodsAddress(shopAfterSalesOrderGoods.GoodsId, afterSalesOrders.Id).ConfigureAwait(false);
                            negotiationHistory = $"{OperatorName(operatorType)}已同意退货申请。<br/>【内容】退货地址：{HtmlText(address)}。";
                            break;
                        case AfterSaleType.OnlyExchanged:
                            var address2 = await ShopOrderGoodsAddress(shopAfterSalesOrderGoods.GoodsId, afterSalesOrders.Id).ConfigureAwait(false);
                            negotiationHistory = $"{OperatorName(operatorType)}已同意换货申请。<br/>【内容】退货地址：{HtmlText(address2)}。";
                            break;
                    }


                    break;
                //拦截失败
                case AfterSaleStatus.UnblockFail:
                    // All three rejection messages quote the merchant's BusinessMessage, with "/"
                    // when it is empty.
                    switch (afterSalesOrders.AfterSaleType)
                    {
                        case AfterSaleType.OnlyRefund:
                            negotiationHistory = $"{OperatorName(operatorType)}商家拒绝退款申请，售后终止，如有疑问，请联系客服处理。<br/>【内容】拒绝说明：{HtmlText(afterSalesOrderRecords.BusinessMessage.IsNullOrEmpty() ? "/" : afterSalesOrderRecords.BusinessMessage)}。";
                            break;
                        case AfterSaleType.OnlyRefundAndReturn:
                            negotiationHistory = $"{OperatorName(operatorType)}商家拒绝退货申请，售后终止，如有疑问，请联系客服处理。<br/>【内容】拒绝说明：{HtmlText(afterSalesOrderRecords.BusinessMessage.IsNullOrEmpty() ? "/" : afterSalesOrderRecords.BusinessMessage)}。";
                            break;
                        case AfterSaleType.OnlyExchanged:
                            negotiationHistory = $"{OperatorName(operatorType)}商家拒绝换货申请，售后终止，如有疑问，请联系客服处理。<br/>【内容】拒绝说明：{HtmlText(afterSalesOrderRecords.BusinessMessage.IsNullOrEmpty() ? "/" : afterSalesOrderRecords.BusinessMessage)}。";
                            break;
                    }
                    break;
                //退款失败
                case AfterSaleStatus.RefundFail:
                    negotiationHistory = $"{OperatorName(operatorType)}商家退款失败，请联系客服处理。";
                    break;

                //买家退货
                case AfterSaleStatus.Return:
                    // A Buyer gets the shipped-return message only for return or exchange orders,
                    // so an OnlyRefund order leaves the message empty. Operators other than Buyer
                    // and System also get nothing.
                    if (operatorType == OperatorType.Buyer)
                    {
                        if (afterSalesOrders.AfterSaleType == AfterSaleType.OnlyRefundAndReturn || afterSalesOrders.AfterSaleType == AfterSaleType.OnlyExchanged)
                            negotiationHistory = $"{OperatorName(operatorType)}已发出退货。<br/>【内容】物流公司：{HtmlText(afterSalesOrderRecords.LogisticsName)}，退货单号：{HtmlText(afterSalesOrderRecords.LogisticsNo)}，退货说明：{HtmlText(afterSalesOrderRecords.UserMessage.IsNullOrEmpty() ? "/" : afterSalesOrderRecords.UserMessage)}。";

                    }
                    else if (operatorType == OperatorType.System)
                    {
                        // Message for a system-driven cancellation after the buyer did not ship
                        // the return in time.
                        negotiationHistory = $"{OperatorName(operatorType)}买家超时未发货，系统自动取消售后流程，如有疑问，请联系客服处理。";
                    }
                    break;
                //我方已收到退货
                case AfterSaleStatus.ShipReturned:
                    // OnlyRefund has no branch here, so receiving a return for that type produces
                    // an empty message.
                    switch (afterSalesOrders.AfterSaleType)
                    {
                        case AfterSaleType.OnlyRefundAndReturn:
                            negotiationHistory = $"{OperatorName(operatorType)}已收到买家退货，待检查商品无误后退款。";
                            break;
                        case AfterSaleType.OnlyExchanged:
                            negotiationHistory = $"{OperatorName(operatorType)}已收到买家退货，待发出换货商品。";
                            break;
                    }
                    break;
                //我方换货发货
                case AfterSaleStatus.Exchange:
                    // Quotes the record's logistics name and number for the outbound replacement,
                    // plus the original order's address.
                    if (afterSalesOrders.AfterSaleType == AfterSaleType.OnlyExchanged)
                        negotiationHistory = $"{OperatorName(operatorType)}已发出换货商品。<br/>【内容】物流公司：{HtmlText(afterSalesOrderRecords.LogisticsName)}，发货单号：{HtmlText(afterSalesOrderRecords.LogisticsNo)}，收货地址：{HtmlText(await ShopOrderAddress(afterSalesOrders.OrderId).ConfigureAwait(false))}。";
                    break;

                //买家确认收货
                case AfterSaleStatus.Received:
                    // A Buyer confirmation only writes text for exchange orders. Any other
                    // operator, Manage included, gets the automatic-receipt message.
                    if (operatorType == OperatorType.Buyer)
                    {
                        if (afterSalesOrders.AfterSaleType == AfterSaleType.OnlyExchanged)
                            negotiationHistory = $"{OperatorName(operatorType)}已确认收到换货商品，换货完成。";
                    }
                    else
                    {
                        negotiationHistory = $"{OperatorName(operatorType)}买家超时未收货，系统自动收货。";
                    }
                    break;
                //售后完成
                case AfterSaleStatus.SaleCompleted:
                    // Both refund types get the refund-timing notice. Every other type,
                    // OnlyExchanged included, gets the generic completion text.
                    if ((afterSalesOrders.AfterSaleType == AfterSaleType.OnlyRefund || afterSalesOrders.AfterSaleType == AfterSaleType.OnlyRefundAndReturn))
                        negotiationHistory = $"{OperatorName(operatorType)}已为您处理退款申请，钱款将在3个工作日内到账（不含节假或双休日），货款按付款时的支付方式原路返回。";
                    else
                        negotiationHistory = $"{OperatorName(operatorType)}售后订单完成。";
                    break;
                case AfterSaleStatus.CancelRefund:
                    // A buyer cancellation quotes the user name and the current time. A System
                    // cancellation reuses the timeout text from the Return case, and other
                    // operators leave the message empty.
                    if (operatorType == OperatorType.Buyer)
                    {

                        switch (afterSalesOrders.AfterSaleType)
                        {
                            case AfterSaleType.OnlyRefund:
                                negotiationHistory = $"{OperatorName(operatorType)}{HtmlText(userName)}于{DateTime.Now.ToString("yyyy年MM月dd日 HH:mm:ss")}主动取消退款申请。";
                                break;
                            case AfterSaleType.OnlyRefundAndReturn:
                                negotiationHistory = $"{OperatorName(operatorType)}{HtmlText(userName)}于{DateTime.Now.ToString("yyyy年MM月dd日 HH:mm:ss")}主动取消退货申请。";
                                break;
                            case AfterSaleType.OnlyExchanged:
                                negotiationHistory = $"{OperatorName(operatorType)}{HtmlText(userName)}于{DateTime.Now.ToString("yyyy年MM月dd日 HH:mm:ss")}主动取消换货申请。";
                                break;
                        }
                    }
                    else if (operatorType == OperatorType.System)
                    {
                        negotiationHistory = $"{OperatorName(operatorType)}买家超时未发货，系统自动取消售后流程，如有疑问，请联系客服处理。";
                    }

                    break;

            }

            // The history is always overwritten, even with an empty string, and is not persisted
            // here.
            afterSalesOrderRecords.NegotiationHistory = negotiationHistory;
        }

        /// <summary>
        /// Null becomes an empty string; anything else is converted with ToString and HTML-encoded,
        /// so "&lt;b&gt;" becomes "&amp;lt;b&amp;gt;". This keeps user values from injecting markup
        /// next to the message's own &lt;br/&gt;.
        /// </summary>
        private static string HtmlText(object? value)
        {
            return WebUtility.HtmlEncode(value?.ToString() ?? string.Empty);
        }

        /// <summary>
        /// 操作名称
        /// </summary>
        /// <param name="operatorType"></param>
        /// <returns></returns>
        public string OperatorName(OperatorType operatorType)
        {
            // Maps the operator type to a bracketed label that prefixes every negotiation message.
            // Any enum value not listed gives an empty prefix.
            var operatorName = string.Empty;
            switch (operatorType)
            {
                case OperatorType.System:
                    operatorName = $"【系统】";
                    break;
                case OperatorType.Buyer:
                    operatorName = $"【买家】";
                    break;
                case OperatorType.Manage:
                    operatorName = $"【好物商城】";
                    break;

            }
            return operatorName;
        }

        /// <summary>
        /// 根据订单获取收货地址
        /// </summary>
        /// <returns></returns>
        public async Task<string> ShopOrderAddress(Guid orderId)
        {
            // "/" is returned when no address row exists for the order or when the query throws,
            // because the catch block swallows every exception.
            var address = "/";
            try
            {
                // Formats the address as "Province-City-County Address". For example, parts P, C,
                // D and "12 Road" give "P-C-D 12 Road".
                var shopOrderAddresses = await _orderAddressesRepository.FindAsync(x => x.OrderId == orderId).ConfigureAwait(false);
                if (shopOrderAddresses != null)
                    address = $"{shopOrderAddresses.ProvinceName}-{shopOrderAddresses.CityName}-{shopOrderAddresses.CountyName} {shopOrderAddresses.Address}";
            }
            catch (Exception ex)
            {
            }
            return address;
        }
        /// <summary>
        /// 获取商品的发货地址
        /// </summary>
        /// <param name="goodsId"></param>
        /// <returns></returns>
        public async Task<string> ShopOrderGoodsAddress(Guid goodsId, Guid afterSalesOrderId)
        {
            // Defaults to "/" when the goods are missing, have an empty SupplierId, or any step
            // throws.
            var result = "/";

            try
            {
                var shopGoods = await _goodsRepository.FindAsync(x => x.Id == goodsId).ConfigureAwait(false);
                // A goods row with SupplierId equal to Guid.Empty skips both branches, so even
                // linked-mall goods need a non-empty supplier to get an address.
                if (shopGoods != null && shopGoods.SupplierId != Guid.Empty)
                {
                    // Goods without an LMItemId use the supplier's registered address. Goods with
                    // one use the refund address stored on the linked-mall after-sale entry.
                    if (shopGoods.LMItemId.IsNullOrEmpty())
                    {
                        var supplier = await _supplierRepository.FindAsync(x => x.Id == shopGoods.SupplierId).ConfigureAwait(false);
                        if (supplier != null)
                        {
                            // Runs three separate lookups against the regions queryable, one each
                            // for the province, city and county ids.
                            var regions = await _regionsRepository.GetQueryableAsync().ConfigureAwait(false);
                            var provinceName = regions.FirstOrDefault(x => x.Id == supplier.ProvinceId)?.Name;
                            var cityName = regions.FirstOrDefault(x => x.Id == supplier.CityId)?.Name;
                            var countyName = regions.FirstOrDefault(x => x.Id == supplier.CountyId)?.Name;
                            // An unmatched region id yields null, which interpolates as empty. A
                            // supplier with no matching regions and address "A" therefore gives
                            // "-- A".
                            result = $"{provinceName}-{cityName}-{countyName} {supplier.Address}";
                        }
                    }
                    else
                    {
                        // Looks up the entry by after-sales order id. A null RefunderAddress
                        // yields an empty string rather than "/".
                        var shopLinkedMallOrderAfterSale = await _linkedMallOrderAfterSaleRepository.FindAsync(x => x.AfterSaleOrderId == afterSalesOrderId).ConfigureAwait(false);
                        if (shopLinkedMallOrderAfterSale != null)
                            result = shopLinkedMallOrderAfterSale.RefunderAddress ?? "";
                    }
                }
            }
            catch (Exception ex)
            {
            }
            // Callers always get a string, never an exception, from this method.
            return result;
        }



    }
}
