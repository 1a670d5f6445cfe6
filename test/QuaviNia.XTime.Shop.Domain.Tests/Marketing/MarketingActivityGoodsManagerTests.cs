/*
 * Tests the marketing activity goods manager. Creation checks that the SKU exists under the goods,
 * updates check that the row belongs to the given marketing, and stock decreases may not go below
 * zero. Sku() stores a real SKU under _goodsId so that creation and updates can find it, and
 * Create builds a row tied to _marketingId. Refusals are checked through the string that Missing
 * returns for the thrown error.
 */
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Shop.Goods;
using QuaviNia.XTime.Shop.Goods.Manager;
using QuaviNia.XTime.Shop.Marketing;
using QuaviNia.XTime.Shop.Marketing.Manager;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class MarketingActivityGoodsManagerTests : ShopTestBase
{
    /// <summary>
    /// xUnit creates a new class instance for each test, so these ids are fresh per test but shared
    /// by every SKU and row that test creates.
    /// </summary>
    private readonly Guid _goodsId = Guid.NewGuid();
    private readonly Guid _marketingId = Guid.NewGuid();

    /// <summary>
    /// The SKU is inserted through the repository so the manager's SKU lookup during Create can
    /// find it.
    /// </summary>
    private async Task<GoodsSKU> Sku() => await Get<IGoodsSkuRepository>().InsertAsync(await Get<GoodsSKUManager>().CreateAsync(
        Guid.NewGuid(), _goodsId, "t", "n", "b", "s", 10, 12, 5, 9, 100, 1, 0, 0, 5, 1, 1, 1, 0, "", "", GoodsType.EquityCard,
        0, 0, 0, 0, 0, 0, 0, false, false, 0, 0, false, Guid.Empty, "", "", null, Channel.Id, ChannelCode, Site.Id, SiteCode, 0,
        GoodsStatus.OnShelf, true, "", 0));

    private Task<MarketingActivityGoods> Create(Guid skuId, ShopMarketingType type = ShopMarketingType.SeckillActivity, float discount = 8.5f, int stock = 10) =>
        Get<MarketingActivityGoodsManager>().CreateAsync(Site.Id, SiteCode, Channel.Id, ChannelCode, _marketingId, type, null,
            ShopMarketingGoodType.Goods, ShopMarketingDiscountType.Discount, _goodsId, skuId, discount, 0, 8.5m, stock, "", 0, true, 1);

    [Fact]
    public async Task Creates_updates_and_adjusts_stock()
    {
        var m = Get<MarketingActivityGoodsManager>();
        var sku = await Sku();
        var g = await Get<IMarketingActivityGoodsRepository>().InsertAsync(await Create(sku.Id));
        Assert.Equal((_marketingId, sku.Id, 8.5f, 10), (g.MarketingId, g.SkuId, g.Discount, g.Stock));

        var u = await m.UpdateAsync(g.Id, _marketingId, ShopMarketingType.SeckillActivity, null, ShopMarketingGoodType.Goods,
            ShopMarketingDiscountType.Discount, _goodsId, sku.Id, 9.99f, 1, 7m, 20, "h", 2, false, 0);
        // Update returns the same instance it changed, which is why assertions on g see the new
        // values.
        Assert.Same(g, u);
        Assert.Equal((9.99f, 7m, 20, "h"), (g.Discount, g.PresentPrice, g.Stock, g.HtmlUrl));

        // Decreasing by exactly the current stock is allowed: 20 - 20 leaves 0.
        await m.UpdateStockAsync(g, 20, GoodsStockAdjustmentType.Decrease);
        Assert.Equal(0, g.Stock);
    }

    [Fact]
    public async Task Seckill_discount_must_lie_above_0_and_up_to_9_99()
    {
        var sku = await Sku();
        // For a seckill row, both 0 and 10 are refused with "type", while the same discount of 0
        // is accepted for a group-buy row.
        Assert.Equal("type", await Missing(() => Create(sku.Id, discount: 0)));
        Assert.Equal("type", await Missing(() => Create(sku.Id, discount: 10)));
        Assert.Equal(0f, (await Create(sku.Id, ShopMarketingType.GroupBuy, 0)).Discount);
    }

    [Fact]
    public async Task Sku_must_belong_to_the_goods_and_the_row_to_the_marketing()
    {
        var m = Get<MarketingActivityGoodsManager>();
        // A random SKU id has no stored SKU, so creation fails with "sku" before any row exists.
        Assert.Equal("sku", await Missing(() => Create(Guid.NewGuid())));
        var sku = await Sku();
        var g = await Get<IMarketingActivityGoodsRepository>().InsertAsync(await Create(sku.Id));

        // An update with a marketing id other than the row's fails on the row check. An update
        // with another goods id fails with "sku", because the SKU is stored under _goodsId.
        Assert.Equal("activityGoods", await Missing(() => m.UpdateAsync(g.Id, Guid.NewGuid(), ShopMarketingType.GroupBuy, null,
            ShopMarketingGoodType.Goods, null, _goodsId, sku.Id, 0, 0, 0, 1, "", 0, false, 0)));
        Assert.Equal("sku", await Missing(() => m.UpdateAsync(g.Id, _marketingId, ShopMarketingType.GroupBuy, null,
            ShopMarketingGoodType.Goods, null, Guid.NewGuid(), sku.Id, 0, 0, 0, 1, "", 0, false, 0)));
        // Neither refused update changed the stored stock of 10.
        Assert.Equal(10, g.Stock);
    }

    [Fact]
    public async Task A_decrease_past_the_stock_throws_and_leaves_it()
    {
        var m = Get<MarketingActivityGoodsManager>();
        var g = await Create((await Sku()).Id, stock: 3);

        // Taking 5 from a stock of 3 throws "Stock" and leaves 3. Adding 4 afterwards gives 7.
        Assert.Equal("Stock", await Missing(() => m.UpdateStockAsync(g, 5, GoodsStockAdjustmentType.Decrease)));
        Assert.Equal(3, g.Stock);

        await m.UpdateStockAsync(g, 4, GoodsStockAdjustmentType.Increase);
        Assert.Equal(7, g.Stock);
    }
}
