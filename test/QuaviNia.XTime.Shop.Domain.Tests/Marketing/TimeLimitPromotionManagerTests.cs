/*
 * Tests the time-limit managers for promotions, promotion goods, order relations and statistics.
 * Promotions resolve site and channel codes and are looked up by id on update, so tests insert
 * them through the repository first. Promotion goods allow one row per SKU. Unlike the
 * activity-goods manager, a stock decrease larger than the stock is ignored instead of thrown.
 */
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Shop.Marketing;
using QuaviNia.XTime.Shop.Marketing.Manager;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class TimeLimitPromotionManagerTests : ShopTestBase
{
    private static readonly DateTime Start = new(2024, 5, 1);

    /// <summary>
    /// The channel and site codes come last in the argument list, channel first.
    /// </summary>
    private Task<TimeLimitPromotion> Create(string site = SiteCode, string channel = ChannelCode) =>
        Get<TimeLimitPromotionManager>().CreateAsync("Noon", "i.png", "hot", 2, 15, false, false, TimeLimitType.Normal, 1,
            TimeLimitExceedBuyType.Forbidden, "", Start, Start.AddHours(2), TimeLimitPromotionStatus.NotStarted, true, true, false, channel, site);

    /// <summary>
    /// Goods creation receives the site and channel ids and codes directly from the fixture instead
    /// of resolving codes.
    /// </summary>
    private Task<TimeLimitPromotionGoods> Goods(Guid tlpId, Guid goodsId, Guid skuId, int stock = 10) =>
        Get<TimeLimitPromotionGoodsManager>().CreateAsync(tlpId, null, goodsId, skuId, 8, 0, 9.9m, stock, "h", Channel.Id, ChannelCode, Site.Id, SiteCode, 3, true);

    [Fact]
    public async Task Creates_a_promotion_updates_it_and_sets_status()
    {
        var m = Get<TimeLimitPromotionManager>();
        var p = await Get<ITimeLimitPromotionRepository>().InsertAsync(await Create());
        Assert.Equal((Site.Id, SiteCode, Channel.Id, ChannelCode), (p.SiteId, p.SiteCode, p.ChannelId, p.ChannelCode));

        var u = await m.UpdateAsync(p.Id, "Night", "j.png", "t2", 5, 30, true, true, TimeLimitType.Random, 2,
            TimeLimitExceedBuyType.OriginalPrice, "1", Start, Start.AddHours(3), (TimeLimitPromotionStatus)99, false, false, true);
        Assert.Same(p, u);
        Assert.Equal(("Night", 5, TimeLimitType.Random, TimeLimitExceedBuyType.OriginalPrice, (TimeLimitPromotionStatus)99), (p.Title, p.GoodsCount, p.Type, p.ExceedBuyType, p.Status));

        await m.UpdateStatusAsync(p, TimeLimitPromotionStatus.Started);
        await m.UpdateStatusAsync(p, TimeLimitPromotionStatus.Ended);
        // After two status changes, reading the promotion back through the repository returns
        // Ended.
        Assert.Equal(TimeLimitPromotionStatus.Ended, (await Get<ITimeLimitPromotionRepository>().GetAsync(p.Id)).Status);
    }

    [Fact]
    public async Task Promotion_needs_a_known_site_channel_and_id()
    {
        // Missing returns "site", "channel" or "promotion" for an unknown site code, channel code
        // or promotion id.
        Assert.Equal("site", await Missing(() => Create(site: "nope")));
        Assert.Equal("channel", await Missing(() => Create(channel: "nope")));
        Assert.Equal("promotion", await Missing(() => Get<TimeLimitPromotionManager>().UpdateAsync(Guid.NewGuid(), "t", "", "", 0, 0,
            false, false, TimeLimitType.Normal, 0, null, "", Start, Start, TimeLimitPromotionStatus.NotStarted, false, false, false)));
    }

    [Fact]
    public async Task Creates_promotion_goods_once_per_sku_updates_and_adjusts_stock()
    {
        var m = Get<TimeLimitPromotionGoodsManager>();
        Guid tlp = Guid.NewGuid(), goodsId = Guid.NewGuid(), skuId = Guid.NewGuid();
        var g = await Get<ITimeLimitPromotionGoodsRepository>().InsertAsync(await Goods(tlp, goodsId, skuId));
        Assert.Equal((tlp, 3, Channel.Id, SiteCode, true), (g.TLPId, g.Sort, g.ChannelId, g.SiteCode, g.IsDefault));
        // The same goods and SKU under a different promotion still count as a duplicate, so
        // uniqueness is per SKU, not per promotion.
        await Assert.ThrowsAsync<DataAlreadyExistsErrorException>(() => Goods(Guid.NewGuid(), goodsId, skuId));

        var u = await m.UpdateAsync(g.Id, tlp, null, goodsId, skuId, 7, 1, 6.9m, 4, "h2", 1, false);
        Assert.Same(g, u);
        // Update has no channel argument, so ChannelId keeps its created value.
        Assert.Equal((6.9m, 4, 1, Channel.Id), (g.PresentPrice, g.Stock, g.Sort, g.ChannelId));

        // DimishAdjustment removes 4 of 4, leaving 0.
        await m.UpdateStockAsync(g, 4, GoodsStockAdjustmentType.DimishAdjustment);
        Assert.Equal(0, g.Stock);
    }

    [Fact]
    public async Task A_decrease_past_the_stock_leaves_it_unchanged()
    {
        var m = Get<TimeLimitPromotionGoodsManager>();
        var g = await Goods(Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), stock: 3);

        // Taking 5 from 3 does not throw, and the stock stays 3. Adding 4 then gives 7.
        await m.UpdateStockAsync(g, 5, GoodsStockAdjustmentType.Decrease);
        Assert.Equal(3, g.Stock);

        await m.UpdateStockAsync(g, 4, GoodsStockAdjustmentType.Increase);
        Assert.Equal(7, g.Stock);
    }

    [Fact]
    public async Task Creates_an_order_relation()
    {
        Guid p = Guid.NewGuid(), o = Guid.NewGuid();
        var r = await Get<TimeLimitOrderRelationManager>().CreateAsync(p, Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), 2, 19.8m, o, "N1",
            TimeLimitType.Priority, Guid.NewGuid(), PaymentStatus.NotPaid);
        // The relation stores the promotion id, order id, number, SKU count and pay amount as
        // given.
        Assert.Equal((p, o, "N1", 2, 19.8m), (r.PromotionId, r.OrderId, r.No, r.GoodSkuCount, r.TotalPayMoney));
        // Creation assigns a non-empty id.
        Assert.NotEqual(Guid.Empty, r.Id);
    }

    [Fact]
    public async Task Statistic_update_replaces_totals_and_keeps_views_and_shares()
    {
        var m = Get<TimeLimitPromotionStatisticManager>();
        var s = await m.CreateAsync(Guid.NewGuid(), TimeLimitType.Normal, 5, 2, 20m, 100, 7);
        // Update replaces the totals, so 5, 2 and 20 become 3, 1 and 9.5. Views and shares stay
        // 100 and 7.
        await m.UpdateAsync(s, 3, 1, 9.5m);
        Assert.Equal((3, 1, 9.5m, 100, 7), (s.NumberOfParticipants, s.NumberOfOrders, s.PaymentAmount, s.NumberOfViews, s.NumberOfShares));
    }
}
