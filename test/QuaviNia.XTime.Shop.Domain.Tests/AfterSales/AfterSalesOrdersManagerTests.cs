using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Shop.Order;
using QuaviNia.XTime.Shop.Order.Manager;
using QuaviNia.XTime.Site.Common;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class AfterSalesOrdersManagerTests : AfterSalesTestBase
{
    private AfterSalesOrdersManager M => Get<AfterSalesOrdersManager>();

    private Task<LogisticsCompanies> StoreCompany() =>
        Get<ILogisticsCompaniesRepository>().InsertAsync(new LogisticsCompanies(Guid.NewGuid(), "SF"));

    [Fact]
    public async Task Create_gives_a_new_number_and_the_stored_site_and_channel()
    {
        var a = await CreateOrder(AfterSaleType.仅退款, AfterSaleStatus.等待商家处理);
        var b = await CreateOrder(AfterSaleType.仅退款, AfterSaleStatus.等待商家处理);

        Assert.StartsWith(DateTime.Now.ToString("yyyyMMdd"), a.No);
        Assert.NotEqual(a.No, b.No);
        Assert.Equal((Site.Id, SiteCode, Channel.Id, ChannelCode), (a.SiteId, a.SiteCode, a.ChannelId, a.ChannelCode));
        Assert.Equal((DateTime.MinValue, DateTime.MinValue), (a.FinishTime, a.CloseTime));
    }

    [Fact]
    public async Task Unknown_site_or_channel_is_refused()
    {
        async Task Missing(string name, Func<Task> act) =>
            Assert.Equal(name, (await Assert.ThrowsAsync<DataNotExistsErrorException>(act)).Data["name"]);

        await Missing("site", () => CreateOrder(AfterSaleType.仅退款, AfterSaleStatus.等待商家处理, site: "x"));
        await Missing("channel", () => CreateOrder(AfterSaleType.仅退款, AfterSaleStatus.等待商家处理, channel: "x"));
        await Missing("site", () => CreateLine(Guid.NewGuid(), Guid.NewGuid(), site: "x"));
        await Missing("channel", () => CreateLine(Guid.NewGuid(), Guid.NewGuid(), channel: "x"));
        var r = Get<AfterSalesOrderRecordsManager>();
        await Missing("site", () => r.CreateAsync("x", ChannelCode, Guid.NewGuid(), "A1", AfterSaleType.仅退款,
            AfterSaleStatus.None, "", "", "", Guid.Empty, "", "", "", "", "", "", OperatorType.User, ""));
        await Missing("channel", () => r.CreateAsync(SiteCode, "x", Guid.NewGuid(), "A1", AfterSaleType.仅退款,
            AfterSaleStatus.None, "", "", "", Guid.Empty, "", "", "", "", "", "", OperatorType.User, ""));
    }

    [Fact]
    public async Task An_exchange_runs_its_flow_step_by_step_with_a_record_each()
    {
        var co = await StoreCompany();
        var o = await CreateOrder(AfterSaleType.换货, AfterSaleStatus.换货等待商家处理);
        await Get<IOrderAddressesRepository>().InsertAsync(new OrderAddresses(Site.Id, SiteCode, o.Id, "Zhao", "2 St",
            "137", 0, 0, 0, "", "P", "C", "X", SaleStatus.AfterSale));

        var agreed = await M.UpdateAfterSaleStatus(o, AfterSaleStatus.商家已同意, Guid.Empty, "", "u", "ok", OperatorType.Business);
        var back = await M.UpdateAfterSaleStatus(o, AfterSaleStatus.本人快递待寄回, co.Id, "N1", "", "", OperatorType.User);
        await M.UpdateAfterSaleStatus(o, AfterSaleStatus.买家已退货等待商家收货, Guid.Empty, "", "", "", OperatorType.Business);
        var sent = await M.UpdateAfterSaleStatus(o, AfterSaleStatus.商家快递待寄回, co.Id, "N2", "", "", OperatorType.Business);
        await M.UpdateAfterSaleStatus(o, AfterSaleStatus.商家已发货等待买家收货, Guid.Empty, "", "", "", OperatorType.User);
        await M.UpdateAfterSaleStatus(o, AfterSaleStatus.已完成, Guid.Empty, "", "", "", OperatorType.User);

        Assert.Equal(AfterSaleStatus.SaleCompleted, o.AfterSaleStatus);
        Assert.Equal((o.Id, o.No, Site.Id, Channel.Id, AfterSaleType.OnlyExchanged, AfterSaleStatus.UnblockSuccess, "u", "ok", OperatorType.Manage, ""),
            (agreed.AfterSalesOrderId, agreed.AfterSalesOrderNo, agreed.SiteId, agreed.ChannelId, agreed.AfterSaleType,
                agreed.AfterSaleStatus, agreed.UserMessage, agreed.BusinessMessage, agreed.OperatorType, agreed.LogisticsName));
        Assert.Equal((co.Id, "SF", "N1", "", "", ""), (back.LogisticsId, back.LogisticsName, back.LogisticsNo, back.UserName, back.Address, back.Mobile));
        Assert.Equal((AfterSaleStatus.Exchange, "N2", "Zhao", "2 St", "137"), (sent.AfterSaleStatus, sent.LogisticsNo, sent.UserName, sent.Address, sent.Mobile));
    }

    [Fact]
    public async Task Steps_outside_the_flow_are_refused_and_leave_the_status()
    {
        var o = await CreateOrder(AfterSaleType.退货退款, AfterSaleStatus.退货退款等待商家处理);

        await Fails(o, AfterSaleStatus.买家已退货等待商家收货, OperatorType.Business, "售后订单流程状态异常！");
        await Fails(o, AfterSaleStatus.商家已同意, OperatorType.User, "没有操作权限！");
        await Fails(o, AfterSaleStatus.商家快递待寄回, OperatorType.Business, "售后订单流程状态不存在！");
        await Fails(o, AfterSaleStatus.退货退款等待商家处理, OperatorType.User, "售后订单流程状态不存在！");
        Assert.Equal(AfterSaleStatus.CreateRefunded, o.AfterSaleStatus);

        await M.UpdateAfterSaleStatus(o, AfterSaleStatus.商家已拒绝, Guid.Empty, "", "", "no", OperatorType.Business);
        await Fails(o, AfterSaleStatus.已取消, OperatorType.User, "售后订单已拒绝，不能修改！");
        await Fails(await CreateOrder((AfterSaleType)99, AfterSaleStatus.None), AfterSaleStatus.商家已同意,
            OperatorType.Business, "售后订单流程状态不存在！");
    }

    [Fact]
    public async Task Only_the_buyer_cancels_and_only_from_a_cancellable_step()
    {
        var o = await CreateOrder(AfterSaleType.仅退款, AfterSaleStatus.售后中);
        await Fails(o, AfterSaleStatus.已取消, OperatorType.Business, "没有操作权限！");

        var r = await M.UpdateAfterSaleStatus(o, AfterSaleStatus.已取消, Guid.NewGuid(), "N1", "bye", "", OperatorType.Buyer);

        Assert.Equal(AfterSaleStatus.CancelRefund, o.AfterSaleStatus);
        Assert.True(o.CloseTime > DateTime.Now.AddMinutes(-1));
        Assert.Equal((Guid.Empty, "", "bye"), (r.LogisticsId, r.LogisticsNo, r.UserMessage));
        await Fails(await CreateOrder(AfterSaleType.仅退款, AfterSaleStatus.等待商家处理, OperatorType.System),
            AfterSaleStatus.已取消, OperatorType.User, "系统发起的售后订单不允许取消！");
        await Fails(await CreateOrder(AfterSaleType.退货退款, AfterSaleStatus.商家已同意),
            AfterSaleStatus.已取消, OperatorType.User, "当前状态不允许取消！");
        await Fails(await CreateOrder(AfterSaleType.仅退款, AfterSaleStatus.本人快递待寄回),
            AfterSaleStatus.已取消, OperatorType.User, "取消售后订单失败！");
    }

    [Fact]
    public async Task A_buyer_return_needs_a_known_company_and_takes_the_linked_mall_or_supplier_address()
    {
        var co = await StoreCompany();
        var o = await CreateOrder(AfterSaleType.退货退款, AfterSaleStatus.商家已同意);
        await Fails(o, AfterSaleStatus.本人快递待寄回, OperatorType.User, "物流信息不能为空！");
        var ex = await Assert.ThrowsAsync<Exception>(() =>
            M.UpdateAfterSaleStatus(o, AfterSaleStatus.本人快递待寄回, Guid.NewGuid(), "N1", "", "", OperatorType.User));
        Assert.Equal("未查到物流公司！", ex.Message);

        await StoreLinkedRow(o.Id);
        var r = await M.UpdateAfterSaleStatus(o, AfterSaleStatus.本人快递待寄回, co.Id, "N1", "", "", OperatorType.User);
        Assert.Equal(("Wang", "LM Addr", "138"), (r.UserName, r.Address, r.Mobile));

        var o2 = await CreateOrder(AfterSaleType.退货退款, AfterSaleStatus.商家已同意);
        await Get<IAfterSalesOrderGoodsRepository>().InsertAsync(await CreateLine(o2.Id, await StoreGoods(await StoreSupplier())));
        var r2 = await M.UpdateAfterSaleStatus(o2, AfterSaleStatus.Return, co.Id, "N2", "", "", OperatorType.Buyer);
        Assert.Equal(("Li", "1 Road", "139"), (r2.UserName, r2.Address, r2.Mobile));
    }

    [Fact]
    public async Task The_system_and_the_direct_change_set_any_status_without_the_flow()
    {
        var o = await CreateOrder(AfterSaleType.仅退款, AfterSaleStatus.商家已拒绝);

        var r = await M.SystemUpdateAfterSaleStatus(o, AfterSaleStatus.RefundFail, "timeout", OperatorType.System);
        Assert.Equal((AfterSaleStatus.RefundFail, AfterSaleStatus.RefundFail, "timeout", OperatorType.System, o.Id, Site.Id),
            (o.AfterSaleStatus, r.AfterSaleStatus, r.SystemMessage, r.OperatorType, r.AfterSalesOrderId, r.SiteId));

        await M.UpdateAfterSaleStatusChange(o, AfterSaleStatus.售后中);
        Assert.Equal(AfterSaleStatus.售后中, o.AfterSaleStatus);
    }
}
