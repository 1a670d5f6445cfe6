/*
 * Tests the group-buy and group-buy order managers. Creation resolves the site and channel codes
 * into ids, and the update methods write end time, status, group id and payment status onto the
 * given instance. The final test wraps each creation call in a local function so that the same
 * arguments can be sent with an unknown site or channel code and the exact messages compared.
 */
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Marketing.Manager;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class MarketingGroupBuyManagerTests : ShopTestBase
{
    private static readonly DateTime Start = new(2024, 5, 1, 10, 0, 0);

    [Fact]
    public async Task Creates_a_group_buy_and_changes_end_and_status()
    {
        var m = Get<MarketingGroupBuyManager>();
        var user = Guid.NewGuid();
        var g = await m.CreateAsync(SiteCode, ChannelCode, Guid.NewGuid(), 30, 3, false, user, "Ann", Start, Start.AddMinutes(30),
            Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), ShopMarketingGroupBuyStatus.Grouping);
        // The site and channel ids come from resolving the codes. The end time is stored exactly
        // as passed, 30 minutes after the start.
        Assert.Equal((Site.Id, Channel.Id, user, Start.AddMinutes(30)), (g.SiteId, g.ChannelId, g.GroupUser, g.EndTime));

        await m.UpdateEndTime(g, Start.AddHours(1));
        await m.UpdateStatus(g, ShopMarketingGroupBuyStatus.Succeeded);
        Assert.Equal((Start.AddHours(1), ShopMarketingGroupBuyStatus.Succeeded), (g.EndTime, g.Status));

        // Moving from Succeeded to Failed is accepted; the manager places no order on status
        // changes.
        await m.UpdateStatus(g, ShopMarketingGroupBuyStatus.Failed);
        Assert.Equal(ShopMarketingGroupBuyStatus.Failed, g.Status);
    }

    [Fact]
    public async Task Creates_a_group_buy_order_and_moves_it()
    {
        var m = Get<MarketingGroupBuyOrderManager>();
        var o = await m.CreateAsync(SiteCode, ChannelCode, Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(),
            Guid.NewGuid(), Guid.NewGuid(), PaymentStatus.NotPaid);
        // The order keeps the site and channel codes as given, and its payment status starts as
        // passed.
        Assert.Equal((Site.Code, ChannelCode, PaymentStatus.NotPaid), (o.SiteCode, o.ChannelCode, o.PaymentStatus));

        var other = Guid.NewGuid();
        await m.UpdateGroupBuyId(o, other);
        await m.UpdatePaymentStatus(o, PaymentStatus.Paid);
        Assert.Equal((other, PaymentStatus.Paid), (o.GroupBuyId, o.PaymentStatus));
    }

    [Fact]
    public async Task Unknown_site_or_channel_is_refused()
    {
        var id = Guid.NewGuid();
        var gb = Get<MarketingGroupBuyManager>();
        var go = Get<MarketingGroupBuyOrderManager>();
        // The local functions fix every argument except the two codes. One Guid fills every id
        // slot because these calls are expected to fail on the code lookup.
        Task Buy(string s, string c) => gb.CreateAsync(s, c, id, 1, 2, false, id, "u", Start, Start, id, id, id, ShopMarketingGroupBuyStatus.Grouping);
        Task Order(string s, string c) => go.CreateAsync(s, c, id, id, id, id, id, id, PaymentStatus.NotPaid);

        // Both managers raise the plain Exception type with identical messages: the site message
        // uses full-width punctuation, and the channel message has a space and an ASCII
        // exclamation mark.
        Assert.Equal("SiteCode不存在！", (await Assert.ThrowsAsync<Exception>(() => Buy("nope", ChannelCode))).Message);
        Assert.Equal("ChannelCode 不存在!", (await Assert.ThrowsAsync<Exception>(() => Buy(SiteCode, "nope"))).Message);
        Assert.Equal("SiteCode不存在！", (await Assert.ThrowsAsync<Exception>(() => Order("nope", ChannelCode))).Message);
        Assert.Equal("ChannelCode 不存在!", (await Assert.ThrowsAsync<Exception>(() => Order(SiteCode, "nope"))).Message);
    }
}
