/*
 * Covers the marketing campaign, marketing config, statistic and activity order managers. Campaign
 * and config creation resolve site and channel codes and report a missing one through the string
 * Missing returns, checking the site before the channel. Config allows one row per marketing type,
 * checked against stored configs, so tests insert through the repository before expecting the
 * duplicate error. The statistic and order tests create an instance and read its fields after each
 * update.
 */
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Shop.Marketing;
using QuaviNia.XTime.Shop.Marketing.Manager;
using Xunit;
using MarketingEntity = QuaviNia.XTime.Shop.Marketing.Marketing;

namespace QuaviNia.Shop.Tests;

public class MarketingManagerTests : ShopTestBase
{
    private static readonly DateTime Start = new(2024, 5, 1);

    private Task<MarketingEntity> Create(string site = SiteCode, string channel = ChannelCode) =>
        Get<MarketingManager>().CreateAsync(site, channel, null, "Flash", "i.png", "hot", 15, ShopMarketingType.SeckillActivity,
            "intro", "1,2", Start, Start.AddDays(1), true, false, false, ShopMarketingGoodsJoinType.ALL, "{}", "{}", false);

    private Task<MarketingConfig> Config(ShopMarketingType type, string site = SiteCode, string channel = ChannelCode) =>
        Get<MarketingConfigManager>().CreateAsync(site, channel, "Group", "syn", "t.png", "gb", type, "{}");

    [Fact]
    public async Task Creates_a_campaign_enabled_updates_it_and_sets_status()
    {
        var m = Get<MarketingManager>();
        var mk = await Create();
        // A new campaign is always Enable, because creation takes no status argument.
        Assert.Equal((Site.Id, Channel.Id, ShopMarketingType.SeckillActivity, Status.Enable), (mk.SiteId, mk.ChannelId, mk.Type, mk.Status));

        var sid = Guid.NewGuid();
        await m.UpdateAsync(mk, sid, "Deal", "j.png", "new", 30, "i2", "3", Start, Start.AddDays(2), false, true, true,
            ShopMarketingGoodsJoinType.ByCollect, "{\"a\":1}", "{}", true);
        // Update sets the session id, title, order expiry, join type and recommend flag from its
        // arguments.
        Assert.Equal((sid, "Deal", 30, ShopMarketingGoodsJoinType.ByCollect, true), (mk.MarketingSessionId, mk.Title, mk.OrderExpire, mk.GoodsJoinType, mk.IsRecommend));

        await m.UpdateStatusAsync(mk, Status.Disable);
        Assert.Equal(Status.Disable, mk.Status);
    }

    [Fact]
    public async Task Campaign_needs_a_known_site_then_channel()
    {
        // With both codes unknown, "site" is reported, so the site is checked first.
        Assert.Equal("site", await Missing(() => Create("nope", "nope")));
        Assert.Equal("channel", await Missing(() => Create(channel: "nope")));
    }

    [Fact]
    public async Task Config_is_created_and_updated()
    {
        var c = await Get<IMarketingConfigRepository>().InsertAsync(await Config(ShopMarketingType.GroupBuy));
        Assert.Equal((Site.Id, Channel.Id, ShopMarketingType.GroupBuy), (c.SiteId, c.ChannelId, c.Type));

        var u = await Get<MarketingConfigManager>().UpdateAsync(c.Id, "Other", "s2", "u.png", "c2", ShopMarketingType.GroupBuy, "{\"n\":2}");
        // Update looks up the config by id and returns the stored instance it changed.
        Assert.Same(c, u);
        Assert.Equal(("Other", "s2", "c2", "{\"n\":2}"), (c.Name, c.Synopsis, c.Code, c.Model));
    }

    [Fact]
    public async Task Only_one_config_per_marketing_type()
    {
        var m = Get<MarketingConfigManager>();
        var repo = Get<IMarketingConfigRepository>();
        var group = await repo.InsertAsync(await Config(ShopMarketingType.GroupBuy));

        // A second GroupBuy config fails with the duplicate error even when both codes are
        // unknown, so the type check runs before site and channel resolution.
        await Assert.ThrowsAsync<DataAlreadyExistsErrorException>(() => Config(ShopMarketingType.GroupBuy, "nope", "nope"));
        // A type that is not yet used gets past the duplicate check and then fails on the site or
        // channel code.
        Assert.Equal("site", await Missing(() => Config(ShopMarketingType.SeckillActivity, "nope")));
        Assert.Equal("channel", await Missing(() => Config(ShopMarketingType.SeckillActivity, channel: "nope")));

        await repo.InsertAsync(await Config(ShopMarketingType.SeckillActivity));
        // Changing the GroupBuy config to SeckillActivity, which is now stored, throws the
        // duplicate error and the type stays GroupBuy.
        await Assert.ThrowsAsync<DataAlreadyExistsErrorException>(() => m.UpdateAsync(group.Id, "n", "s", "t", "c", ShopMarketingType.SeckillActivity, "{}"));
        Assert.Equal(ShopMarketingType.GroupBuy, group.Type);
        // An id with no stored config is reported as "marketingConfig".
        Assert.Equal("marketingConfig", await Missing(() => m.UpdateAsync(Guid.NewGuid(), "n", "s", "t", "c", ShopMarketingType.GroupBuy, "{}")));
    }

    [Fact]
    public async Task Statistic_update_replaces_totals_and_keeps_views_and_shares()
    {
        var m = Get<MarketingStatisticManager>();
        var s = await m.CreateAsync(Guid.NewGuid(), ShopMarketingType.GroupBuy, 5, 2, 20m, 100, 7);
        await m.UpdateAsync(s, 3, 1, 9.5m);
        // Update replaces participants, orders and amount, so 5, 2 and 20 become 3, 1 and 9.5,
        // while views 100 and shares 7 keep their created values.
        Assert.Equal((3, 1, 9.5m, 100, 7), (s.NumberOfParticipants, s.NumberOfOrders, s.PaymentAmount, s.NumberOfViews, s.NumberOfShares));
    }

    [Fact]
    public async Task Activity_order_is_created_and_its_statuses_change()
    {
        var m = Get<MarketingActivityOrdersManager>();
        var tid = Guid.NewGuid();
        var o = await m.CreateAsync(tid, Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), 2, 19.9m, Guid.NewGuid(), OrderStatus.Created, PaymentStatus.NotPaid);
        // The order stores the total order id, SKU count, pay amount and order status as given.
        Assert.Equal((tid, 2, 19.9m, OrderStatus.Created), (o.TotalOrderId, o.GoodSkuCount, o.TotalPayMoney, o.OrderStatus));

        await m.UpdateTotalOrderStatus(o, OrderStatus.Completed);
        await m.UpdateTotalOrderPaymentStatus(o, PaymentStatus.Paid);
        Assert.Equal((OrderStatus.Completed, PaymentStatus.Paid), (o.OrderStatus, o.PaymentStatus));
    }
}
