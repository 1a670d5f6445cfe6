using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Order;
using QuaviNia.XTime.Shop.Order.Manager;
using System.Security.Claims;
using Volo.Abp;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class OrderManagerTests : ShopTestBase
{
    private Task<Orders> Create(Guid? user, bool isShop = true, bool checkStatus = true, string site = SiteCode, string channel = ChannelCode) =>
        Get<OrderManager>().CreateAsync(user, channel, site, OrderType.Normal, OrderCategory.Goods, DeliveryType.Express, "hi", Guid.NewGuid(), 2, 100m, 90m, 0, checkStatus, isShop);

    private async Task<Orders> Store(Guid? user)
    {
        var o = await Create(user, isShop: false);
        if (user != null)
        {
            Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity([new Claim(ClaimTypes.NameIdentifier, user.ToString())]));
        }
        return await Get<IOrdersRepository>().InsertAsync(o);
    }

    [Fact]
    public async Task Create_builds_a_waiting_unpaid_order_with_a_new_number_and_SetStatus_changes_it()
    {
        var a = await Create(Guid.NewGuid());
        var b = await Create(Guid.NewGuid());

        Assert.Equal((Site.Id, SiteCode, Channel.Id, ChannelCode), (a.SiteId, a.SiteCode, a.ChannelId, a.ChannelCode));
        Assert.Equal((OrderStatus.WaitPaying, PaymentStatus.NotPaid, OrderSource.PC), (a.Status, a.PaymentStatus, a.OrderSource));
        Assert.Equal((2, 100m, 90m, "hi", DateTime.MinValue), (a.GoodsCount, a.TotalAmount, a.TotalPayMoney, a.Message, a.PayDate));
        Assert.StartsWith(DateTime.Now.ToString("yyyyMMdd"), a.No);
        Assert.NotEqual(a.No, b.No);

        await Get<OrderManager>().SetStatus(a, OrderStatus.Completed);
        Assert.Equal(OrderStatus.Completed, a.Status);
    }

    [Fact]
    public async Task Create_refuses_an_unknown_site_or_channel()
    {
        Assert.Equal("site 不存在", (await Assert.ThrowsAsync<BusinessException>(() => Create(null, site: "none"))).Code);
        Assert.Equal("channelCode 不存在", (await Assert.ThrowsAsync<BusinessException>(() => Create(null, channel: "none"))).Code);
    }

    [Fact]
    public async Task An_unpaid_order_of_the_user_refuses_only_a_checked_shop_order()
    {
        var user = Guid.NewGuid();
        var o = await Store(user);
        Assert.Equal(user, o.CreatorId);

        var ex = await Assert.ThrowsAsync<BusinessException>(() => Create(user));
        Assert.Equal("存在未付款订单,不能再次下单", ex.Code);
        Assert.NotNull(await Create(user, isShop: false));
        Assert.NotNull(await Create(user, checkStatus: false));
        Assert.NotNull(await Create(Guid.NewGuid()));

        await Get<OrderManager>().SetStatus(o, OrderStatus.Completed);
        await Get<IOrdersRepository>().UpdateAsync(o);
        Assert.NotNull(await Create(user));
    }

    [Fact]
    public async Task An_unpaid_order_without_creator_refuses_a_shop_order_without_user()
    {
        await Store(null);

        await Assert.ThrowsAsync<BusinessException>(() => Create(null));
    }

    [Fact]
    public async Task SetStatus_refuses_an_undefined_status()
    {
        var o = await Create(null);

        await Assert.ThrowsAsync<ArgumentException>(() => Get<OrderManager>().SetStatus(o, (OrderStatus)99));
        Assert.Equal(OrderStatus.WaitPaying, o.Status);
    }
}
