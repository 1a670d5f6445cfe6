/*
 * Exercises the after-sales records manager against in-memory repositories: creating a record,
 * building its negotiation-history text for combinations of type, status and operator, naming
 * operators, and resolving return addresses from order addresses, from suppliers with regions, or
 * from a linked row. Helpers store the rows each case needs. The expected strings show that names
 * and messages are HTML-encoded and that a missing address becomes a slash.
 */
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Order;
using QuaviNia.XTime.Shop.Order.Manager;
using QuaviNia.XTime.Site.Common;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class AfterSalesOrderRecordsManagerTests : AfterSalesTestBase
{
    private AfterSalesOrderRecordsManager M => Get<AfterSalesOrderRecordsManager>();

    /// <summary>
    /// Creates a record for order o with fixed logistics and contact values, passing the site and
    /// channel by code only.
    /// </summary>
    private Task<AfterSalesOrderRecords> Record(AfterSalesOrders o, AfterSaleStatus s, string userMessage = "") =>
        M.CreateAsync(SiteCode, ChannelCode, o.Id, o.No, o.AfterSaleType, s, userMessage, "", "", Guid.NewGuid(), "SF",
            "N1", null, "Li", "1 Road", "139", OperatorType.User, "");

    private Task StoreAddress(Guid orderId) =>
        Get<IOrderAddressesRepository>().InsertAsync(new OrderAddresses(Site.Id, SiteCode, orderId, "Zhao", "2 St", "137",
            0, 0, 0, "", "P", "C", "X", SaleStatus.Sale));

    [Fact]
    public async Task Create_keeps_the_logistics_and_resolves_site_and_channel_then_logistics_info_is_set()
    {
        var o = await CreateOrder(AfterSaleType.退货退款, AfterSaleStatus.本人快递待寄回);
        var r = await Record(o, AfterSaleStatus.Return, "sent");

        // Site.Id and Channel.Id are expected though only codes were passed, so the manager looks
        // the ids up.
        Assert.Equal((Site.Id, Channel.Id, o.Id, o.No, AfterSaleStatus.本人快递待寄回, "sent", "SF", "N1", "Li", "1 Road", "139"),
            (r.SiteId, r.ChannelId, r.AfterSalesOrderId, r.AfterSalesOrderNo, r.AfterSaleStatus, r.UserMessage,
                r.LogisticsName, r.LogisticsNo, r.UserName, r.Address, r.Mobile));
        Assert.Null(r.LogisticsInfo);
        await M.UpdateLogisticsInfo(r, "arrived");
        Assert.Equal("arrived", r.LogisticsInfo);
    }

    [Fact]
    public async Task Negotiation_history_follows_status_type_and_operator()
    {
        // Each call stores a fresh order, its record, an address for its OrderId and a goods line,
        // then returns the text written to the record.
        async Task<string> History(AfterSaleType t, AfterSaleStatus s, OperatorType by, string userMessage = "")
        {
            var o = await CreateOrder(t, s);
            var r = await Record(o, s, userMessage);
            await StoreAddress(o.OrderId);
            await M.NegotiationHistory(o, r, await CreateLine(o.Id, Guid.NewGuid()), "<Li>", by);
            return r.NegotiationHistory;
        }

        var created = await History(AfterSaleType.仅退款, AfterSaleStatus.等待商家处理, OperatorType.User);
        // The name "<Li>" comes out as &lt;Li&gt;, and the empty user message shows as a slash in
        // the refund note.
        Assert.StartsWith("【买家】&lt;Li&gt;于", created);
        Assert.EndsWith("创建了退款申请，无需退货。<br/>【内容】退款说明：/。", created);
        // The message a&b is encoded as a&amp;b, and the address P-C-X 2 St is the one
        // StoreAddress wrote for the order.
        Assert.EndsWith("换货商品：Cup，换货数量：2，收货地址：P-C-X 2 St，换货原因：broken，换货说明：a&amp;b。",
            await History(AfterSaleType.换货, AfterSaleStatus.换货等待商家处理, OperatorType.Buyer, "a&b"));
        Assert.Equal("【好物商城】商品拦截成功，商家同意退款申请。",
            await History(AfterSaleType.仅退款, AfterSaleStatus.商家已同意, OperatorType.Business));
        Assert.Equal("【好物商城】已同意退货申请。<br/>【内容】退货地址：/。",
            await History(AfterSaleType.退货退款, AfterSaleStatus.商家已同意, OperatorType.Business));
        Assert.Equal("【系统】买家超时未发货，系统自动取消售后流程，如有疑问，请联系客服处理。",
            await History(AfterSaleType.退货退款, AfterSaleStatus.本人快递待寄回, OperatorType.System));
        // This case and the two at the end expect an empty string for combinations that produce no
        // text.
        Assert.Equal("", await History(AfterSaleType.仅退款, AfterSaleStatus.本人快递待寄回, OperatorType.Buyer));
        Assert.Equal("【好物商城】买家超时未收货，系统自动收货。",
            await History(AfterSaleType.换货, AfterSaleStatus.商家已发货等待买家收货, OperatorType.Manage));
        Assert.Equal("【买家】售后订单完成。", await History(AfterSaleType.换货, AfterSaleStatus.已完成, OperatorType.User));
        Assert.StartsWith("【系统】已为您处理退款申请",
            await History(AfterSaleType.退货退款, AfterSaleStatus.已完成, OperatorType.System));
        Assert.EndsWith("主动取消退货申请。", await History(AfterSaleType.退货退款, AfterSaleStatus.已取消, OperatorType.Buyer));
        Assert.Equal("", await History(AfterSaleType.仅退款, AfterSaleStatus.已取消, OperatorType.Business));
        Assert.Equal("", await History(AfterSaleType.仅退款, AfterSaleStatus.售后中, OperatorType.Business));
    }

    [Fact]
    public void Operator_names_cover_both_vocabularies()
    {
        // An OperatorType value outside the named ones, such as 99, gives an empty label.
        Assert.Equal(("【系统】", "【买家】", "【好物商城】", ""),
            (M.OperatorName(OperatorType.System), M.OperatorName(OperatorType.User),
                M.OperatorName(OperatorType.Manage), M.OperatorName((OperatorType)99)));
    }

    [Fact]
    public async Task Order_address_reads_the_order_and_is_a_slash_when_missing()
    {
        var id = Guid.NewGuid();
        await StoreAddress(id);

        Assert.Equal("P-C-X 2 St", await M.ShopOrderAddress(id));
        Assert.Equal("/", await M.ShopOrderAddress(Guid.NewGuid()));
    }

    [Fact]
    public async Task Goods_address_comes_from_the_supplier_or_the_linked_mall_row()
    {
        var regions = Get<IRegionsRepository>();
        await regions.InsertAsync(new Regions(1, "P"));
        await regions.InsertAsync(new Regions(3, "X"));
        var supplierId = await StoreSupplier();
        var orderId = Guid.NewGuid();
        await StoreLinkedRow(orderId);

        // Only regions 1 and 3 are stored, and the expected P--X has an empty middle part between
        // their names.
        Assert.Equal("P--X 1 Road", await M.ShopOrderGoodsAddress(await StoreGoods(supplierId), orderId));
        // Goods linked by LM1 take the linked row's address for the same order; another order id,
        // an empty supplier id or an unstored goods id each give a slash.
        Assert.Equal("LM Addr", await M.ShopOrderGoodsAddress(await StoreGoods(supplierId, "LM1"), orderId));
        Assert.Equal("/", await M.ShopOrderGoodsAddress(await StoreGoods(supplierId, "LM1"), Guid.NewGuid()));
        Assert.Equal("/", await M.ShopOrderGoodsAddress(await StoreGoods(Guid.Empty), orderId));
        Assert.Equal("/", await M.ShopOrderGoodsAddress(Guid.NewGuid(), orderId));
    }
}
