using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Order;
using QuaviNia.XTime.Shop.Order.Manager;
using QuaviNia.XTime.Shop.User;
using Volo.Abp;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class OrderRecordManagersTests : ShopTestBase
{
    private readonly Guid _id = Guid.NewGuid();

    [Fact]
    public async Task OrderAdjustPriceLog_records_an_adjustment_on_a_known_site()
    {
        var m = Get<OrderAdjustPriceLogManager>();

        var log = await m.CreateAsync(SiteCode, _id, "N1", 100m, -10m, null);

        Assert.Equal((Site.Id, _id, "N1", 100m, -10m), (log.SiteId, log.OrderId, log.OrderNo, log.AdjustBeforeMoney, log.AdjustMoney));
        await Assert.ThrowsAsync<Exception>(() => m.CreateAsync("none", _id, "N1", 0, 0, null));
    }

    [Fact]
    public async Task OrderGroupon_links_a_total_order_to_a_group_buy()
    {
        var g = await Get<OrderGrouponManager>().CreateAsync(_id, Guid.Empty, Guid.Empty, "Trio");

        Assert.Equal((_id, "Trio"), (g.TotalOrderId, g.GrouponName));
        Assert.NotEqual(Guid.Empty, g.Id);
    }

    [Fact]
    public async Task OrderLogistics_records_a_shipment_and_updates_its_tracking()
    {
        var m = Get<OrderLogisticsManager>();

        var l = await m.CreateAsync(SiteCode, _id, "N1", Guid.Empty, "SF", "sf", "SF1", "sent");
        await m.UpdateShopOrderLogisticsInfo(l, "signed");

        Assert.Equal((Site.Id, "SF1", "signed"), (l.SiteId, l.LogisticsNo, l.LogisticsInfo));
        await Assert.ThrowsAsync<Exception>(() => m.CreateAsync("none", _id, "N1", Guid.Empty, "", "", "", ""));
    }

    [Fact]
    public async Task OrderPayment_stores_the_payer_total_exactly_and_a_missing_one_as_zero()
    {
        var p = await Get<OrderPaymentManager>().CreateAsync(_id, "TX", null, PaymentStatus.NotPaid, DateTime.Now);
        await Get<IOrderPaymentsRepository>().InsertAsync(p);

        Assert.Equal((_id, "TX", 0m), (p.OrderId, p.TradeNo, p.Amount));
        Assert.Equal(16777217m, (await Get<OrderPaymentManager>().CreateAsync(_id, "TX", 16777217, PaymentStatus.Paid, DateTime.Now)).Amount);
    }

    [Fact]
    public async Task OrderPaySplitRecords_creates_an_untouched_split_and_its_status_update_stamps_it()
    {
        var m = Get<OrderPaySplitRecordsManager>();
        var r = await m.CreateNoSaveAsync("M1", _id, 1000, "B1", "O1", "M2", 300, ShareAfterPayStatus.Processing, errMsg: "none");

        Assert.Equal((_id, 1000, 300, "none", null), (r.TotalOrderId, r.TotalOrderAmount, r.SplitAmount, r.ErrMsg, r.LastModificationTime));

        await m.UpdateStatusNoSaveAsync(r, "ST1", ShareAfterPayStatus.Success);
        Assert.Equal(("ST1", ShareAfterPayStatus.Success), (r.SplitTradeNo, r.Status));
        Assert.NotNull(r.LastModificationTime);
    }

    [Fact]
    public async Task OrderPaySplitRefundApply_status_update_saves_through_the_repository()
    {
        var m = Get<OrderPaySplitRefundApplyManager>();
        var repo = Get<IOrderPaySplitRefundApplyRepository>();
        var a = await repo.InsertAsync(await m.CreateNoSaveAsync(_id, null, _id, "B1", "O1", "R1", "RT1", 300, "broken", OrderPaySplitRefundApplyStatus.Pending));
        Assert.Equal("", a.ErrorMsg);

        await m.UpdateStatusAsync(a, OrderPaySplitRefundApplyStatus.Failed, "declined");

        var stored = await repo.GetAsync(a.Id);
        Assert.Equal((OrderPaySplitRefundApplyStatus.Failed, "declined", 300), (stored.Status, stored.ErrorMsg, stored.RefundAmount));
    }

    [Fact]
    public async Task OrderPaySplitRefundRecords_creates_the_record_as_given()
    {
        var r = await Get<OrderPaySplitRefundRecordsManager>().CreateNoSaveAsync(_id, _id, "B1", "O1", "S1", "R1", "RT1", OrderPaySplitRefundStatus.Success, "ok");

        Assert.Equal((_id, "S1", OrderPaySplitRefundStatus.Success, "ok"), (r.AfterSaleOrderId, r.SubOutOrderNo, r.Status, r.Message));
    }

    [Fact]
    public async Task OrderUserPayBehaviorRecord_needs_a_stored_user_and_a_defined_status()
    {
        var m = Get<OrderUserPayBehaviorRecordManager>();
        var user = await Get<IUsersRepository>().InsertAsync(new Users { Name = "Li", PhoneNumber = "138" });

        var r = await m.CreateAsync(user.Id, "B1", "OT1", PaymentStatus.NotPaid);
        Assert.Equal((user.Id, "B1", "OT1", PaymentStatus.NotPaid), (r.UserId, r.BusinessNo, r.OutTradeNumber, r.Status));

        await Assert.ThrowsAsync<BusinessException>(() => m.CreateAsync(Guid.NewGuid(), "B1", "OT1", PaymentStatus.NotPaid));
        await Assert.ThrowsAsync<ArgumentException>(() => m.CreateAsync(user.Id, "B1", "OT1", (PaymentStatus)99));
        await Assert.ThrowsAsync<ArgumentException>(() => m.SetStatus(r, (PaymentStatus)99));
        await m.SetStatus(r, PaymentStatus.Paid);
        Assert.Equal(PaymentStatus.Paid, r.Status);
    }

    [Fact]
    public async Task TotalOrderCallbackLog_stores_the_site_and_channel_of_known_codes()
    {
        var m = Get<TotalOrderCallbackLogManager>();
        Task<TotalOrderCallbackLog> Log(string site, string channel) =>
            m.CreateAsync(site, channel, "S1", _id, _id, _id, _id, _id, TotalOrderCallbackStatus.Failed, "boom");

        var l = await Log(SiteCode, ChannelCode);

        Assert.Equal((Site.Id, Channel.Id, "S1", TotalOrderCallbackStatus.Failed), (l.SiteId, l.ChannelId, l.StreamMessageId, l.Status));
        Assert.Equal("SiteCode不存在！", (await Assert.ThrowsAsync<Exception>(() => Log("none", ChannelCode))).Message);
        Assert.Equal("ChannelCode 不存在!", (await Assert.ThrowsAsync<Exception>(() => Log(SiteCode, "none"))).Message);
    }
}
