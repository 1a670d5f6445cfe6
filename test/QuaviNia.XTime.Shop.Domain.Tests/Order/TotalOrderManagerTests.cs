using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Order;
using QuaviNia.XTime.Shop.Order.Manager;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class TotalOrderManagerTests : ShopTestBase
{
    private TotalOrderManager M => Get<TotalOrderManager>();

    private Task<TotalOrders> Total(string site = SiteCode, string channel = ChannelCode) =>
        M.CreateShopTotalOrdersAsync(Guid.NewGuid(), site, channel, OrderStatus.WaitPaying, PaymentStatus.NotPaid, DeliveryType.Express,
            120m, 10m, 5m, 100m, 0, 0, default, default, DeliveryStatus.WaitCollect, default, default, default, EvaluateStatus.NotEvaluate,
            0, 0, 0, 0, 0, 0, 0, OrderCategory.Goods, AfterSaleStatus.No, OrderType.Normal);

    private Task<Orders> Order(Guid totalId, string site = SiteCode) =>
        M.CreateShopOrdersAsync(Guid.NewGuid(), site, ChannelCode, "N1", OrderType.Normal, OrderCategory.Goods, OrderStatus.WaitPaying, PaymentStatus.NotPaid,
            DeliveryType.Express, DeliveryStatus.WaitCollect, EvaluateStatus.NotEvaluate, "", "", 1, 60m, 0, 0, 0, 50m, 0, 0, 0,
            default, default, default, default, default, false, false, true, false, totalId, AfterSaleStatus.No, OrderSource.Total, 0, 0, 0, 0, 0, 0, 0);

    private Task<OrderGoods> Line(string site = SiteCode) =>
        M.CreateShopOrderGoodsAsync(site, ChannelCode, Guid.NewGuid(), "N1", Guid.NewGuid(), Guid.NewGuid(), "G", "Pen", Guid.NewGuid(), "S", "Blue", "",
            GoodsType.EquityCard, 6m, 10m, 3, false, 2m, null, null, null, OrderStatus.WaitPaying, 0, "", 28m, "", AfterSaleStatus.No, 0, 0, false,
            0, 0, 0, 0, 0, 0, 0, OrderGoodsType.Goods, "", 2, 20m, 1, 8m);

    [Fact]
    public async Task CreateShopTotalOrders_gives_a_new_number_unadjusted_and_its_status_update_stamps_completion()
    {
        var t = await Total();
        var other = await Total();

        Assert.Equal((Site.Id, Channel.Id), (t.SiteId, t.ChannelId));
        Assert.StartsWith(DateTime.Now.ToString("yyyyMMdd"), t.TotalNo);
        Assert.NotEqual(t.TotalNo, other.TotalNo);
        Assert.Equal((100m, 0m, 100m, 5m), (t.TotalPayMoney, t.AdjustMoney, t.AdjustBeforeMoney, t.PromotionMoney));

        await M.UpdateShopTotalOrderStatus(t, OrderStatus.Received);
        Assert.Equal((OrderStatus.Received, default(DateTime)), (t.Status, t.FinishTime));
        await M.UpdateShopTotalOrderStatus(t, OrderStatus.Completed);
        Assert.True(DateTime.Now - t.FinishTime < TimeSpan.FromMinutes(1));

        await M.UpdateShopTotalOrderPrice(t, 80m, 25m);
        Assert.Equal((80m, 25m, 100m), (t.TotalPayMoney, t.PromotionMoney, t.AdjustBeforeMoney));
    }

    [Fact]
    public async Task CreateShopOrders_keeps_the_payable_as_pre_adjustment_until_the_price_update_rebases_it()
    {
        var total = Guid.NewGuid();
        var o = await Order(total);

        Assert.Equal((Site.Id, Channel.Id, "N1", total, OrderSource.Total), (o.SiteId, o.ChannelId, o.No, o.TotalOrderId, o.OrderSource));
        Assert.Equal((50m, 50m, 0m), (o.TotalPayMoney, o.AdjustBeforeMoney, o.AdjustMoney));

        await M.UpdateShopOrderPrice(o, 45m, 5m, 48m);
        Assert.Equal((45m, 5m, 48m), (o.TotalPayMoney, o.PromotionMoney, o.AdjustBeforeMoney));

        await M.UpdateShopOrderRemark(o, "late");
        await M.UpdateShopOrderStatus(o, OrderStatus.Completed);
        Assert.Equal(("late", OrderStatus.Completed), (o.Remark, o.Status));
        Assert.True(DateTime.Now - o.FinishTime < TimeSpan.FromMinutes(1));
    }

    [Fact]
    public async Task Payment_and_delivery_statuses_move_to_paid_and_shipped()
    {
        var t = await Total();
        var o = await Get<IOrdersRepository>().InsertAsync(await Order(t.Id));

        await M.UpdateShopTotalOrderPaymentStatus(t, PaymentStatus.Paid);
        await M.UpdateShopTotalOrderDeliveryStatus(t, DeliveryStatus.Shipped);
        await M.UpdateShopOrderPaymentStatus(o, PaymentStatus.Paid);
        await M.UpdateShopOrderDeliveryStatus(o, DeliveryStatus.Shipped);
        await Get<IOrdersRepository>().UpdateAsync(o);

        var stored = await Get<IOrdersRepository>().GetAsync(o.Id);
        Assert.Equal((PaymentStatus.Paid, DeliveryStatus.Shipped), (t.PaymentStatus, t.DeliveryStatus));
        Assert.Equal((PaymentStatus.Paid, DeliveryStatus.Shipped), (stored.PaymentStatus, stored.DeliveryStatus));
    }

    [Fact]
    public async Task CreateShopOrderGoods_starts_each_amount_equal_to_its_pre_adjustment_copy()
    {
        var g = await Line();

        Assert.Equal((Site.Id, Channel.Id, "S", 3, 10m, 6m), (g.SiteId, g.ChannelId, g.SKUCode, g.Count, g.Price, g.CostPrice));
        Assert.Equal((20m, 20m, 8m, 8m, 28m, 28m, 0m), (g.NormalAmount, g.NormalBeforeAmount, g.MarketingAmount, g.MarketingBeforeAmount, g.ActualPrice, g.AdjustBeforeMoney, g.AdjustMoney));

        await M.UpdateShopOrderGoodsPrice(g, 25m, 3m);
        var user = Guid.NewGuid();
        await M.UpdateShopOrderGoodsFirstDistributionUserId(g, user);
        Assert.Equal((25m, 3m, 20m, (Guid?)user), (g.ActualPrice, g.PromotionMoney, g.NormalAmount, g.FirstDistributionUserId));
    }

    [Fact]
    public async Task The_creates_refuse_an_unknown_site_or_channel()
    {
        Assert.Equal("Site 不存在!", (await Assert.ThrowsAsync<Exception>(() => Total(site: "none"))).Message);
        Assert.Equal("ChannelCode 不存在!", (await Assert.ThrowsAsync<Exception>(() => Total(channel: "none"))).Message);
        await Assert.ThrowsAsync<Exception>(() => Order(Guid.NewGuid(), "none"));
        await Assert.ThrowsAsync<Exception>(() => Line("none"));
    }
}
