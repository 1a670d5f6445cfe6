/*
 * Creates after-sales orders and moves them through a fixed status flow, writing a history record
 * for each checked or system change. CreateAsync builds the entity, then resolves its site and
 * channel from their codes. UpdateAfterSaleStatus reads the step table from GetAfterSaleType for
 * the order's type, checks the requested status against the current one and the caller's operator
 * type, and gathers return-shipping contact details from LinkedMall, supplier or order-address
 * data. It then sets the new status and hands everything to AfterSalesOrderRecordsManager. The
 * other setters only change fields on the entity passed in; nothing in this class inserts or
 * updates it in a repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Common.Helper.IdHelp;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Shop.LinkedMall;
using QuaviNia.XTime.Shop.Supplier;
using QuaviNia.XTime.Site.Common;
using QuaviNia.XTime.Site.Site;
using QuaviNia.XTime.Shop.Goods;

namespace QuaviNia.XTime.Shop.Order.Manager;
/// <summary>
/// 售后订单管理类
/// </summary>
public class AfterSalesOrdersManager : CustomDomainService
{
    private readonly ISitesRepository _sitesRepository;
    private readonly IChannelsRepository _channelRepository;
    /// <summary>
    /// Builds the history record returned by UpdateAfterSaleStatus and SystemUpdateAfterSaleStatus
    /// for each status change.
    /// </summary>
    private readonly AfterSalesOrderRecordsManager _afterSalesOrderRecordsManager;        
    private readonly ILogisticsCompaniesRepository _logisticsCompaniesRepository;        
    /// <summary>
    /// Holds LinkedMall after-sale rows. When one exists for the order, its refunder name, address
    /// and phone are used for the buyer's return shipment.
    /// </summary>
    private readonly ILinkedMallSubOrderAfterSaleRepository _linkedMallSubOrderAfterSaleRepository;        
    /// <summary>
    /// The goods, supplier and after-sales goods repositories are joined to find the supplier
    /// contact when no LinkedMall row exists.
    /// </summary>
    private readonly IGoodsRepository _goodsRepository;        
    private readonly ISupplierRepository _supplierRepository;        
    private readonly IAfterSalesOrderGoodsRepository _afterSalesOrderGoodsRepository;        
    /// <summary>
    /// Supplies the contact for the merchant-ships-back step of an exchange.
    /// </summary>
    private readonly IOrderAddressesRepository _orderAddressesRepository;
    public AfterSalesOrdersManager(
        ISitesRepository sitesRepository,
        IChannelsRepository channelRepository,
        AfterSalesOrderRecordsManager afterSalesOrderRecordsManager, 
        ILogisticsCompaniesRepository logisticsCompaniesRepository, 
        ILinkedMallSubOrderAfterSaleRepository linkedMallSubOrderAfterSaleRepository, 
        IGoodsRepository goodsRepository, 
        ISupplierRepository supplierRepository, 
        IAfterSalesOrderGoodsRepository afterSalesOrderGoodsRepository, 
        IOrderAddressesRepository orderAddressesRepository)
    {
        _sitesRepository = sitesRepository;
        _channelRepository = channelRepository;
        _afterSalesOrderRecordsManager = afterSalesOrderRecordsManager;
        _logisticsCompaniesRepository = logisticsCompaniesRepository;
        _linkedMallSubOrderAfterSaleRepository = linkedMallSubOrderAfterSaleRepository;
        _goodsRepository = goodsRepository;
        _supplierRepository = supplierRepository;
        _afterSalesOrderGoodsRepository = afterSalesOrderGoodsRepository;
        _orderAddressesRepository = orderAddressesRepository;
    }

    /// <summary>
    /// 创建
    /// </summary>
    /// <param name="siteCode">机构编号</param>
    /// <param name="channelCode">频道编号</param>
    /// <param name="afterSaleStatus">售后订单基础状态</param>
    /// <param name="refundStatus">售后订单退款状态</param>
    /// <param name="afterSaleType">售后订单类型</param>
    /// <param name="afterSaleGoodsStatus">售后商品状态</param>
    /// <param name="afterSaleReason">申请原因</param>
    /// <param name="message">描述信息</param>
    /// <param name="images">图片信息</param>
    /// <param name="afterSalesCount">申请售后数量</param>
    /// <param name="refundMoney">申请退款金额</param>
    /// <param name="totalOrderId">所属总订单Id</param>
    /// <param name="totalNo">所属总订单编号</param>
    /// <param name="orderId">所属商城订单Id</param>
    /// <param name="orderNo">所属商城订单编号</param>
    /// <param name="shopOrderGoodsId">商城订单商品Id</param>
    /// <param name="operatorType">售后订单操作人类型</param>
    public async Task<AfterSalesOrders> CreateAsync(
           string siteCode,
            string channelCode,
            AfterSaleStatus afterSaleStatus,
            RefundStatus refundStatus,
            AfterSaleType afterSaleType,
            AfterSaleGoodsStatus afterSaleGoodsStatus,
            string afterSaleReason,
            string message,
            string images,
            int afterSalesCount,
            decimal refundMoney,
            Guid totalOrderId,
            string totalNo,
            Guid orderId,
            string orderNo,
            Guid shopOrderGoodsId,
            OperatorType operatorType
           )
    {
        //售后订单编号
        var no = IdWorkHelper.CreateBusinessNo(IdWorkHelper.Create().NextId().ToString());
        // Site and channel Ids start as Guid.Empty and are filled in by the two lookups below. The
        // number comes from the Id worker, and both time arguments are DateTime.MinValue at
        // creation.
        var shopAfterSalesOrders = new AfterSalesOrders(GuidGenerator.Create(),
            Guid.Empty,
            siteCode,
            Guid.Empty,
            channelCode,
            no,
            afterSaleStatus,
            refundStatus,
            afterSaleType,
            afterSaleGoodsStatus,
            afterSaleReason,
            message,
            images,
            afterSalesCount,
            refundMoney,
            DateTime.MinValue,
            DateTime.MinValue,
            totalOrderId,
            totalNo,
            orderId,
            orderNo,
            shopOrderGoodsId,
            operatorType);
       
        
        // The site is resolved before the channel, so an unknown site code throws before the
        // channel lookup runs. Either missing record raises DataNotExistsErrorException, and the
        // half-built entity is then not returned.
        await SetSiteCodeAsync(shopAfterSalesOrders, siteCode).ConfigureAwait(false);
        await SetChannelCodeAsync(shopAfterSalesOrders, channelCode).ConfigureAwait(false);
        
        // The entity is returned without being inserted, so saving it is left to the caller.
        return shopAfterSalesOrders;
    }

    /// <summary>
    /// 设置机构
    /// </summary>
    /// <param name="siteCode">机构编号</param>
    private async Task SetSiteCodeAsync(AfterSalesOrders afterSalesOrders, string siteCode)
    {
        // Matches on the exact Code. When several sites share a code, FindAsync's single-result
        // behaviour decides the outcome.
        var site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false);
        if (site == null)
        {
            throw new DataNotExistsErrorException("site");
        }
        // Both Id and Code are taken from the stored site, overwriting the code set in the
        // constructor.
        afterSalesOrders.SiteId = site.Id;
        afterSalesOrders.SiteCode = site.Code;
    }

    /// <summary>
    /// 设置频道
    /// </summary>
    /// <param name="channelCode">频道编号</param>
    private async Task SetChannelCodeAsync(AfterSalesOrders afterSalesOrders, string channelCode)
    {
        // Same exact-Code lookup as the site, against the channel repository.
        var channel = await _channelRepository.FindAsync(x => x.Code == channelCode).ConfigureAwait(false);
        if (channel == null)
        {
            throw new DataNotExistsErrorException("channel");
        }
        // Id and Code both come from the stored channel record.
        afterSalesOrders.ChannelId = channel.Id;
        afterSalesOrders.ChannelCode = channel.Code;
    }

    /// <summary>
    /// 完成售后
    /// </summary>
    /// <param name="finishTime">完成售后时间</param>
    public async Task UpdateAfterSaleOrderFinishTime
       (AfterSalesOrders afterSalesOrders, DateTime finishTime)
    {
        // Only sets the property in memory. The method has no await, so it completes synchronously
        // and nothing is saved here.
        afterSalesOrders.FinishTime = finishTime;
    }

    /// <summary>
    /// 修改退款状态
    /// </summary>
    /// <param name="refundStatus">退款状态</param>
    public async Task UpdateAfterSaleOrderRefundStatus(AfterSalesOrders afterSalesOrders, RefundStatus refundStatus)
    {
        // In-memory change only, with no flow check and no history record.
        afterSalesOrders.RefundStatus = refundStatus;
    }

    /// <summary>
    /// 关闭售后
    /// </summary>
    /// <param name="closeTime">关闭售后时间</param>
    public async Task UpdateAfterSaleOrderCloseTime(AfterSalesOrders afterSalesOrders, DateTime closeTime)
    {
        // Also called by UpdateAfterSaleStatus when a user cancels, stamping DateTime.Now as the
        // close time.
        afterSalesOrders.CloseTime = closeTime;
    }

    /// <summary>
    /// 修改售后单状态
    /// </summary>
    /// <param name="afterSalesOrders">售后订单</param>
    /// <param name="afterSaleStatus">售后状态</param>
    /// <param name="logisticsId">物流公司Id</param>
    /// <param name="logisticsNo">物流单号</param>
    /// <param name="userMessage">客户留言</param>
    /// <param name="businessMessage">商家留言</param>
    /// <param name="operatorType">操作人类型</param>
    public async Task<AfterSalesOrderRecords> UpdateAfterSaleStatus(AfterSalesOrders afterSalesOrders,
        AfterSaleStatus afterSaleStatus, Guid logisticsId, string logisticsNo,string userMessage, string businessMessage, OperatorType operatorType)
    {
        // A refused order is locked for this method. SystemUpdateAfterSaleStatus and
        // UpdateAfterSaleStatusChange do not check for this.
        if (afterSalesOrders.AfterSaleStatus == AfterSaleStatus.商家已拒绝)
            throw new Exception("售后订单已拒绝，不能修改！");
        //根据订单售后类型和当前售后状态修改售后状态
        var types = GetAfterSaleType(afterSalesOrders.AfterSaleType);
        // An empty table means GetAfterSaleType has no case for this type, which ends in the
        // exception at the bottom of the method.
        if (types.Any())
        {
            // These stay null or empty except in the two return-shipping states. They then feed
            // the record's logistics and contact arguments.
            LogisticsCompanies logisticsCompany = null;
            var logisticsCompanyName = string.Empty;//物流公司名称
            var logisticsCompanyCode = string.Empty;//物流公司编码
            var logisticsMobile = string.Empty;//物流收发点电话
            // 已取消 has no row in any flow table, so cancelling is checked against the current
            // status instead of a target step.
            if (afterSaleStatus == AfterSaleStatus.已取消)
            {
                //买家可以主动取消订单
                if (operatorType == OperatorType.User)
                {
                    // An order whose own OperatorType is System cannot be cancelled by the user.
                    if (afterSalesOrders.OperatorType == OperatorType.System)
                        throw new Exception("系统发起的售后订单不允许取消！");
                    //获取当前状态流程
                    var currentFlow = types.Where(x => x.AfterSaleStatus == afterSalesOrders.AfterSaleStatus).FirstOrDefault();
                    // If the current status has no row, FirstOrDefault yields a default tuple
                    // whose FlowNum is 0, and this check rejects it. For example, a 仅退款 order
                    // already in 商家已同意 finds FlowNum 2 but IsCancel false, so the next check
                    // throws.
                    if (currentFlow.AfterSaleStatus == AfterSaleStatus.None || currentFlow.FlowNum == 0)
                        throw new Exception("取消售后订单失败！");

                    // In the 仅退款 table only 等待商家处理 and 售后中 allow cancelling. In the other two
                    // types, only the first step does.
                    if (currentFlow.IsCancel == false)
                        throw new Exception("当前状态不允许取消！");

                    await UpdateAfterSaleOrderCloseTime(afterSalesOrders, DateTime.Now).ConfigureAwait(false);

                }
                else
                {
                    // Only a User operator can cancel through this method, whatever other operator
                    // type is passed.
                    throw new Exception("没有操作权限！");
                }
            }
            else
            {
                //获取变更后状态流程
                var currentFlow = types.Where(x => x.AfterSaleStatus == afterSaleStatus).FirstOrDefault();
                // Looks up the requested status, not the current one. A status missing from this
                // type's table gives the default tuple with FlowNum 0.
                if (currentFlow.AfterSaleStatus == AfterSaleStatus.None || currentFlow.FlowNum == 0)
                    throw new Exception("售后订单流程状态不存在！");
                //变更后状态是当前流程的上一步才可修改
                var previousFlows = types.Where(x => x.FlowNum == currentFlow.FlowNum - 1).ToList();
                if (!previousFlows.Any())
                    throw new Exception("售后订单流程状态不存在！");

                var afterSaleOrderList = previousFlows.Select(x => x.AfterSaleStatus).ToList();
                // Example for 退货退款 moving to 本人快递待寄回 (FlowNum 3): the predecessors are 商家已同意 and
                // 商家已拒绝 at FlowNum 2. Refused orders were already stopped above, so only 商家已同意
                // passes.
                if (!afterSaleOrderList.Contains(afterSalesOrders.AfterSaleStatus))
                    throw new Exception("售后订单流程状态异常！");

                // The caller's operator type must equal the step's owner. For example, only User
                // may request 本人快递待寄回, and only Business may request 商家快递待寄回.
                if (currentFlow.OperatorType != operatorType)
                    throw new Exception("没有操作权限！");

                // Only these two states need a carrier and tracking number. Every other transition
                // leaves logisticsCompany null.
                if (afterSaleStatus == AfterSaleStatus.本人快递待寄回 || afterSaleStatus == AfterSaleStatus.商家快递待寄回)
                {
                    // Rejects Guid.Empty and a tracking number equal to string.Empty.
                    if (logisticsId == Guid.Empty || logisticsNo == string.Empty)
                        throw new Exception("物流信息不能为空！");

                    var logisticsCompanyQueryable = await _logisticsCompaniesRepository.GetQueryableAsync().ConfigureAwait(false);
                    // The carrier must exist by Id, otherwise the transition stops before any
                    // field changes.
                    logisticsCompany = logisticsCompanyQueryable.FirstOrDefault(x => x.Id == logisticsId);
                    if (logisticsCompany == null)
                        throw new Exception("未查到物流公司！");

                    if(afterSaleStatus == AfterSaleStatus.本人快递待寄回)
                    {
                        //查询京东订单售后退货地址
                        var linkedMallSubOrderAfterSale = await _linkedMallSubOrderAfterSaleRepository
                            .FindAsync(x => x.AfterSaleOrderId == afterSalesOrders.Id, true).ConfigureAwait(false);
                        // The LinkedMall after-sale row takes priority. The supplier of the
                        // returned goods is used only when no such row matches this order's Id.
                        if (linkedMallSubOrderAfterSale!=null)
                        {
                            logisticsCompanyName = linkedMallSubOrderAfterSale.RefunderName;
                            logisticsCompanyCode = linkedMallSubOrderAfterSale.RefunderAddress;
                            logisticsMobile = linkedMallSubOrderAfterSale.RefunderTel;
                        }
                        else 
                        {
                            //获取售后订单商品
                            var afterSalesOrderGoodsQueryable = await _afterSalesOrderGoodsRepository.GetQueryableAsync().ConfigureAwait(false);

                            var goodsQueryable = await _goodsRepository.GetQueryableAsync().ConfigureAwait(false);

                            var supplierQueryable = await _supplierRepository.GetQueryableAsync().ConfigureAwait(false);

                            // Inner joins mean that after-sales goods whose goods or supplier row
                            // is missing produce no result. In that case the contact fields stay
                            // empty.
                            var customerInformation = (from shopAfterSalesOrderGoods in afterSalesOrderGoodsQueryable
                                join shopGoodsGoods in goodsQueryable on shopAfterSalesOrderGoods.GoodsId equals
                                    shopGoodsGoods.Id
                                join supplier in supplierQueryable on shopGoodsGoods.SupplierId equals
                                    supplier.Id
                                select new
                                {
                                    ShopAfterSalesOrderGoods = shopAfterSalesOrderGoods,
                                    ShopGoodsGoods = shopGoodsGoods,
                                    Supplier = supplier
                                });

                            customerInformation = customerInformation.Where(x => x.ShopAfterSalesOrderGoods.AfterSalesOrderId ==
                                                                                    afterSalesOrders.Id);

                            // Only the supplier of the first joined row is used, even when the
                            // order has goods from several suppliers.
                            if (customerInformation.Any())
                            {
                                var supplier = customerInformation.FirstOrDefault().Supplier;
                                if (supplier != null)
                                {
                                    logisticsCompanyName = supplier.UserName;
                                    logisticsCompanyCode = supplier.Address;
                                    logisticsMobile = supplier.UserMobile;
                                }
                            }
                        }
                    } 
                    else if (afterSaleStatus == AfterSaleStatus.商家快递待寄回)
                    {
                        //查询订单地址信息
                        var orderAdress = await _orderAddressesRepository.FindAsync(x=>x.OrderId==afterSalesOrders.Id&&x.SaleStatus==SaleStatus.AfterSale).ConfigureAwait(false);
                        if(orderAdress!=null)
                        {
                            logisticsCompanyName = orderAdress.UserName;
                            logisticsCompanyCode = orderAdress.Address;
                            logisticsMobile = orderAdress.Mobile;
                        }
                    }
                }
            }

            // The status is set only after every check has passed, so any exception above leaves
            // it unchanged. The one exception is CloseTime in the cancel branch, which is set just
            // before this.
            afterSalesOrders.AfterSaleStatus = afterSaleStatus;


            // The carrier Id, name and tracking number are filled only when a carrier was found,
            // which happens only in the two shipping states. Otherwise they are written as empty
            // values.
            var afterSalesOrderRecords = await _afterSalesOrderRecordsManager.CreateAsync(
                afterSalesOrders.SiteCode,
                afterSalesOrders.ChannelCode,
                afterSalesOrders.Id,
                afterSalesOrders.No,
                afterSalesOrders.AfterSaleType,
                afterSaleStatus,
                userMessage,
                businessMessage,
                string.Empty,
                logisticsCompany != null ? logisticsCompany.Id : Guid.Empty,
                logisticsCompany != null ? logisticsCompany.Name : string.Empty,
                logisticsCompany != null ? logisticsNo : string.Empty,
                string.Empty,
                logisticsCompanyName,
                logisticsCompanyCode,
                logisticsMobile,
                operatorType,
                string.Empty
            ).ConfigureAwait(false);
            // The caller receives the history record. The updated order is the same instance that
            // was passed in.
            return afterSalesOrderRecords;
        }
        else
        {
            throw new Exception("售后订单流程状态不存在！");
        }
    }

    /// <summary>
    /// 根据售后类型获取流程
    /// 1-仅退款；2-退货退款；3-换货
    /// 每一步包含售后状态、流程步骤、操作人类型以及是否允许取消
    /// </summary>
    public List<(AfterSaleStatus AfterSaleStatus, int FlowNum, OperatorType OperatorType,bool IsCancel)> GetAfterSaleType(AfterSaleType afterSaleType)
    {
        //初始化创建一个List
        var list = new List<(AfterSaleStatus, int, OperatorType, bool)>();
         // FlowNum orders the steps. Rows sharing a FlowNum are alternative branches from the same
         // predecessor, for example 商家已同意 and 商家已拒绝 at step 2.
         switch (afterSaleType)
        {
            // In refund-only, the steps run from request (1) to merchant decision (2), then to 已完成
            // or 售后中 (3). Both step-3 rows accept only 商家已同意 as their predecessor once refusals
            // are blocked.
            case AfterSaleType.仅退款:
                //待处理 用户发起售后申请
                list.Add((AfterSaleStatus.等待商家处理, 1, OperatorType.User, true));
                //同意售后
                list.Add((AfterSaleStatus.商家已同意, 2, OperatorType.Business, false));
                //已拒绝
                list.Add((AfterSaleStatus.商家已拒绝, 2, OperatorType.Business, false));
                //售后成功
                list.Add((AfterSaleStatus.已完成, 3, OperatorType.Business, false));
                //售后中（退款）
                list.Add((AfterSaleStatus.售后中, 3, OperatorType.Business, true));
                break;
            // In return-and-refund, the buyer ships back at step 3, the merchant receives at step
            // 4, and 已完成 or 售后中 follow at step 5. Only the first step is cancellable.
            case AfterSaleType.退货退款:
                //待处理 用户发起售后申请
                list.Add((AfterSaleStatus.退货退款等待商家处理, 1, OperatorType.User, true));
                //同意售后
                list.Add((AfterSaleStatus.商家已同意, 2, OperatorType.Business, false));
                //已拒绝
                list.Add((AfterSaleStatus.商家已拒绝, 2, OperatorType.Business, false));
                //买家寄回退货商品
                list.Add((AfterSaleStatus.本人快递待寄回, 3, OperatorType.User, false));
                //已退货，待商家确认
                list.Add((AfterSaleStatus.买家已退货等待商家收货, 4, OperatorType.Business, false));
                //售后成功
                list.Add((AfterSaleStatus.已完成, 5, OperatorType.Business, false));
                //售后中（退款）
                list.Add((AfterSaleStatus.售后中, 5, OperatorType.Business, false));
                break;
            // In an exchange, the merchant ships the replacement at step 5, the buyer receives it
            // at step 6, and the user marks 已完成 at step 7. That makes 已完成 a User step here, unlike
            // the other two types.
            case AfterSaleType.换货:
                //待处理 用户发起售后申请
                list.Add((AfterSaleStatus.换货等待商家处理, 1, OperatorType.User, true));
                //同意售后
                list.Add((AfterSaleStatus.商家已同意, 2, OperatorType.Business, false));
                //已拒绝
                list.Add((AfterSaleStatus.商家已拒绝, 2, OperatorType.Business, false));
                //买家寄回换货商品
                list.Add((AfterSaleStatus.本人快递待寄回, 3, OperatorType.User, false));
                //已退货，待商家确认
                list.Add((AfterSaleStatus.买家已退货等待商家收货, 4, OperatorType.Business, false));
                //商家寄出换货商品
                list.Add((AfterSaleStatus.商家快递待寄回, 5, OperatorType.Business, false));
                //商家已发货，待买家确认
                list.Add((AfterSaleStatus.商家已发货等待买家收货, 6, OperatorType.User, false));
                //售后成功
                list.Add((AfterSaleStatus.已完成, 7, OperatorType.User, false));
                break;
        }
        // Any type without a case gets an empty list.
        return list;
    }
    
    /// <summary>
    /// 系统变更售后订单状态
    /// </summary>
    /// <param name="afterSalesOrders">售后订单</param>
    /// <param name="afterSaleStatus">售后状态</param>
    /// <param name="systemMessage">系统消息</param>
    /// <param name="operatorType">操作人类型</param>
    public async Task<AfterSalesOrderRecords> SystemUpdateAfterSaleStatus(AfterSalesOrders afterSalesOrders,
       AfterSaleStatus afterSaleStatus, string systemMessage, OperatorType operatorType)
    {
        //直接修改售后订单状态
        afterSalesOrders.AfterSaleStatus = afterSaleStatus;

        //生成售后订单记录
        var afterSalesOrderRecords = await _afterSalesOrderRecordsManager.CreateAsync(
            afterSalesOrders.SiteCode,
            afterSalesOrders.ChannelCode,
            afterSalesOrders.Id,
            afterSalesOrders.No,
            afterSalesOrders.AfterSaleType,
            afterSaleStatus,
            string.Empty,
            string.Empty,
            systemMessage,
            Guid.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            operatorType,
            string.Empty
        ).ConfigureAwait(false);

        // This path runs no flow, operator or refused-order checks and gathers no logistics data.
        // It only sets the status and writes a record carrying the system message, with every
        // other text field empty.
        return afterSalesOrderRecords;
    }

    /// <summary>
    /// 商家变更售后订单状态
    /// </summary>
    /// <param name="afterSalesOrders">售后订单</param>
    /// <param name="afterSaleStatus">售后状态</param>
    public async Task UpdateAfterSaleStatusChange(AfterSalesOrders afterSalesOrders,
       AfterSaleStatus afterSaleStatus)
    {
        //直接修改售后订单状态
        afterSalesOrders.AfterSaleStatus = afterSaleStatus;
    }
}
