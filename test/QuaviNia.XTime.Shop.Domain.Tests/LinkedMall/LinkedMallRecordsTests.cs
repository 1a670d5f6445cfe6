/*
 * Tests the LinkedMall managers that resolve site and channel codes, and those that only record
 * callbacks and order exchanges. The site test runs every resolving creator from the base class
 * twice, once with a bad site and once with a bad channel. It reads which lookup failed from the
 * exception's Data entry. The goods test traces cent prices into a yuan range and type strings
 * into categories.
 */
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Shop.LinkedMall.Manager;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class LinkedMallSiteTests : LinkedMallTestBase
{
    [Fact]
    public async Task Unknown_site_or_channel_is_refused_by_every_manager_that_resolves_them()
    {
        var creates = new Func<string, string, Task>[]
        {
            MainOrder, SubOrder, AfterSale, Procure, Logistics, (s, c) => Goods("entity", s, c),
        };
        foreach (var create in creates)
        {
            // A bad site with a good channel reports site, and a good site with a bad channel
            // reports channel.
            Assert.Equal("site", (await Assert.ThrowsAsync<DataNotExistsErrorException>(() => create("x", ChannelCode))).Data["name"]);
            Assert.Equal("channel", (await Assert.ThrowsAsync<DataNotExistsErrorException>(() => create(SiteCode, "x"))).Data["name"]);
        }
    }
}

public class LinkedMallCallBackRecordsManagerTests : ShopTestBase
{
    [Fact]
    public async Task Create_keeps_the_callback_and_its_payload()
    {
        var r = await Get<LinkedMallCallBackRecordsManager>().CreateAsync("Q1", "DI1", "DM1", "LM1", 42, "D1", "M1", "S1",
            CallBackType.Refund, "{\"a\":1}");

        Assert.NotEqual(Guid.Empty, r.Id);
        // The callback keeps its request fields and payload as given, and the int 42 becomes the
        // long ItemId.
        Assert.Equal(("Q1", 42L, "S1", CallBackType.Refund, "{\"a\":1}"), (r.RequestId, r.ItemId, r.SubDistributionOrderId, r.CallBackType, r.Data));
    }
}

public class LinkedMallDistributionOrdersManagerTests : ShopTestBase
{
    [Fact]
    public async Task Create_keeps_request_and_response_of_the_order()
    {
        var orderId = Guid.NewGuid();
        var r = await Get<LinkedMallDistributionOrdersManager>().CreateAsync(Guid.NewGuid(), orderId, "req", "res");

        Assert.Equal((orderId, "req", "res"), (r.OrderId, r.Request, r.Response));
    }
}

public class LinkedMallGoodsManagerTests : LinkedMallTestBase
{
    [Fact]
    public async Task Create_gives_the_price_scope_category_and_status()
    {
        // Prices are in cents, with null skipped. The lowest, 1999, and the highest, 2999, give
        // 19.99~29.99, and a single price gives one value.
        var g = await Goods("movieTicket", prices: new long?[] { 2999, null, 1999 });

        Assert.Equal((Site.Id, ChannelCode, "19.99~29.99", CategoryType.MVT, ItemStatus.Valid, 0L, 0, true),
            (g.SiteId, g.ChannelCode, g.PriceCentScope, g.Category, g.ItemStatus, g.ItemId, g.Quantity, g.HasQuantity));
        Assert.Equal("19.99", (await Goods()).PriceCentScope);
        // Known type strings map to their category. An unknown one such as other falls back to
        // EDT, the same as the default.
        Assert.Equal(new[] { CategoryType.EDT, CategoryType.BSI, CategoryType.EDT },
            new[] { (await Goods()).Category, (await Goods("aliComBenifit")).Category, (await Goods("other")).Category });
    }
}

public class LinkedMallLogisticsManagerTests : LinkedMallTestBase
{
    [Fact]
    public async Task Create_reads_the_modified_time_in_milliseconds()
    {
        var l = await Logistics();

        // The modified time is epoch milliseconds, read as local time.
        Assert.Equal((Site.Id, Channel.Id, "SF1", DateTimeOffset.FromUnixTimeMilliseconds(1700000000000).LocalDateTime),
            (l.SiteId, l.ChannelId, l.MailNo, l.ModifiedTime));
    }
}
