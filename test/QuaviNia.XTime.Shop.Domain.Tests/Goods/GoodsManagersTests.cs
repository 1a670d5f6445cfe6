/*
 * Tests the goods managers: goods, SKUs, category and tag links, goods info and favourites.
 * Creating goods, SKUs and favourites resolves or checks the site and channel. The goods and SKU
 * managers issue an eight-character code, and status changes reject values outside GoodsStatus.
 * Stock changes and category links consult stored rows, so those tests insert first. After each
 * refusal the tests check that the entity kept its previous value.
 */
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Shop.Goods;
using QuaviNia.XTime.Shop.Goods.Manager;
using QuaviNia.XTime.Site.Site;
using Volo.Abp;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class GoodsManagersTests : ShopTestBase
{
    private Task<XTime.Shop.Goods.Goods> NewGoods(string channel = ChannelCode, string site = SiteCode) =>
        Get<GoodsManager>().CreateAsync(channel, site, Guid.NewGuid(), "tea", "", "", "", GoodsType.EquityCard, "", "", 10m, 12m, 8m,
            5, 1, ReduceStockType.OnOrder, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, false, false, 0, false, "", "", false, false, false,
            DateTime.Now, null, 0, GoodsStatus.OnShelf, GoodsOpeningTimeType.Immediately, DateTime.Now, false, "", false, "", Guid.Empty, 0, "");

    private Task<GoodsSKU> NewSku(int stock) =>
        Get<GoodsSKUManager>().CreateAsync(Guid.NewGuid(), Guid.NewGuid(), "t", "cup", "", "", 10m, 12m, 8m, 9m, stock, 1, 0, 0, 0, 1,
            0, 0, 0, "", "", GoodsType.EquityCard, 0, 0, 0, 0, 0, 0, 0, false, false, 0m, 0, false, Guid.Empty, "", "", null,
            Channel.Id, ChannelCode, Site.Id, SiteCode, 0, GoodsStatus.OnShelf, true, "", 0);

    [Fact]
    public async Task GoodsManager_creates_goods_in_the_stored_site_and_channel_and_changes_status()
    {
        var g = await NewGoods();
        Assert.Equal((Site.Id, Channel.Id, SiteCode, ChannelCode), (g.SiteId, g.ChannelId, g.SiteCode, g.ChannelCode));
        // The manager generates the code with a fixed length of 8.
        Assert.Equal(8, g.Code.Length);

        await Get<GoodsManager>().UpdateStatusAsync(g, GoodsStatus.OffShelf);
        Assert.Equal(GoodsStatus.OffShelf, g.Status);
        // An undefined status throws BusinessException before the assignment, so OffShelf remains.
        await Assert.ThrowsAsync<BusinessException>(() => Get<GoodsManager>().UpdateStatusAsync(g, (GoodsStatus)99));
        Assert.Equal(GoodsStatus.OffShelf, g.Status);
    }

    [Fact]
    public async Task GoodsManager_refuses_unknown_site_or_channel_and_picks_a_code_not_stored()
    {
        // The exception type is exactly Exception. Its message names the field that failed: site
        // here, channelCode below.
        var e = await Assert.ThrowsAsync<Exception>(() => NewGoods(site: "nope"));
        Assert.Contains("site", e.Message);
        e = await Assert.ThrowsAsync<Exception>(() => NewGoods(channel: "nope"));
        Assert.Contains("channelCode", e.Message);

        // With one goods stored, the next goods must get a different code, so generated codes are
        // checked against stored goods.
        var stored = await Get<IGoodsRepository>().InsertAsync(await NewGoods());
        var g = await NewGoods();
        Assert.NotEqual(stored.Code, g.Code);
    }

    [Fact]
    public async Task GoodsSkuManager_creates_a_sku_and_saves_a_stock_change()
    {
        var sku = await Get<IGoodsSkuRepository>().InsertAsync(await NewSku(5));
        Assert.Equal(8, sku.Code.Length);

        // UpdateAndSaveStockAsync adds the delta and persists it. 5 plus -2 reads back from the
        // repository as 3.
        await Get<GoodsSKUManager>().UpdateAndSaveStockAsync(sku.Id, -2);
        Assert.Equal(3, (await Get<IGoodsSkuRepository>().GetAsync(sku.Id)).Stock);
    }

    [Fact]
    public async Task GoodsSkuManager_checks_the_sku_id_the_stock_and_the_status()
    {
        var m = Get<GoodsSKUManager>();
        var sku = await Get<IGoodsSkuRepository>().InsertAsync(await NewSku(5));

        // Guid.Empty is rejected as a bad parameter before any lookup. A random id fails the
        // lookup instead.
        await Assert.ThrowsAsync<ParameterValueErrorException>(() => m.UpdateStockAsync(Guid.Empty, 1));
        await Assert.ThrowsAsync<DataNotExistsErrorException>(() => m.UpdateStockAsync(Guid.NewGuid(), 1));
        // Taking all 5 leaves exactly 0, which is allowed.
        Assert.Equal(0, (await m.UpdateStockAsync(sku.Id, -5)).Stock);
        // A further -1 would go below zero and is refused as DataNotExistsErrorException. This
        // relies on the previous call's result of 0 being seen by this lookup.
        await Assert.ThrowsAsync<DataNotExistsErrorException>(() => m.UpdateStockAsync(sku.Id, -1));

        await Assert.ThrowsAsync<BusinessException>(() => m.UpdateStatusAsync(sku, (GoodsStatus)99));
        await m.UpdateStatusAsync(sku, GoodsStatus.OffShelf);
        Assert.Equal(GoodsStatus.OffShelf, sku.Status);
    }

    [Fact]
    public async Task GoodsCategoriesManager_links_goods_to_the_site_module_categories()
    {
        var repo = Get<ICategoriesRepository>();
        var a = await repo.InsertAsync(new Categories(Guid.NewGuid(), "cat-a"));
        var b = await repo.InsertAsync(new Categories(Guid.NewGuid(), "cat-b"));
        var m = Get<GoodsCategoriesManager>();

        // The link copies the category code from the stored category, and the sort value of 3 is
        // passed through.
        var link = await m.CreateAsync(Guid.NewGuid(), Channel.Id, ChannelCode, a.Id, Site.Id, SiteCode, 3);
        Assert.Equal((a.Id, "cat-a"), (link.CategoryId, link.CategoryCode));
        await m.UpdateCategoriesAsync(link, b.Id);
        Assert.Equal((b.Id, "cat-b"), (link.CategoryId, link.CategoryCode));

        // Bulk links take their Sort from list position, 0 for the first id and 1 for the second.
        var many = await m.CreateManyAsync(Guid.NewGuid(), Channel.Id, ChannelCode, [a.Id, b.Id], Site.Id, SiteCode);
        Assert.Equal(["cat-a", "cat-b"], many.Select(x => x.CategoryCode));
        Assert.Equal([0, 1], many.Select(x => x.Sort));
    }

    [Fact]
    public async Task GoodsCategoriesManager_refuses_unknown_or_no_categories()
    {
        var a = await Get<ICategoriesRepository>().InsertAsync(new Categories(Guid.NewGuid(), "cat-a"));
        var m = Get<GoodsCategoriesManager>();

        await Assert.ThrowsAsync<BusinessException>(() => m.CreateAsync(Guid.NewGuid(), Channel.Id, ChannelCode, Guid.NewGuid(), Site.Id, SiteCode, 0));
        var link = await m.CreateAsync(Guid.NewGuid(), Channel.Id, ChannelCode, a.Id, Site.Id, SiteCode, 0);
        await Assert.ThrowsAsync<BusinessException>(() => m.UpdateCategoriesAsync(link, Guid.NewGuid()));
        Assert.Equal(a.Id, link.CategoryId);
        // One unknown id among known ones fails the whole call. An empty list is refused as well.
        await Assert.ThrowsAsync<BusinessException>(() => m.CreateManyAsync(Guid.NewGuid(), Channel.Id, ChannelCode, [a.Id, Guid.NewGuid()], Site.Id, SiteCode));
        await Assert.ThrowsAsync<BusinessException>(() => m.CreateManyAsync(Guid.NewGuid(), Channel.Id, ChannelCode, [], Site.Id, SiteCode));
    }

    [Fact]
    public async Task GoodsInfoManager_creates_info_and_updates_content_and_config()
    {
        var m = Get<GoodsInfoManager>();
        var info = await m.CreateAsync(Site.Id, SiteCode, Guid.NewGuid(), "c1", "{}");
        await m.UpdateContentAsync(info, "c2");
        await m.UpdateConfigAsync(info, "{\"a\":1}");
        // Content and config are replaced independently by their own update calls.
        Assert.Equal(("c2", "{\"a\":1}"), (info.Content, info.Config));
    }

    private Task<GoodsCollect> Collect(string site = SiteCode, string channel = ChannelCode) =>
        Get<GoodsCollectManager>().CreateAsync(site, channel, Guid.NewGuid(), Guid.NewGuid(), "G1", "tea", Guid.NewGuid(), "S1", "cup",
            10m, "", "t", "red");

    [Fact]
    public async Task GoodsCollectManager_creates_a_favourite_in_the_stored_site_and_channel()
    {
        var c = await Collect();
        Assert.Equal((Site.Id, SiteCode, Channel.Id, ChannelCode), (c.SiteId, c.SiteCode, c.ChannelId, c.ChannelCode));
        await Assert.ThrowsAsync<DataNotExistsErrorException>(() => Collect(site: "nope"));
        await Assert.ThrowsAsync<DataNotExistsErrorException>(() => Collect(channel: "nope"));
    }

    [Fact]
    public async Task GoodsTagsManager_links_each_tag_and_refuses_none()
    {
        var m = Get<GoodsTagsManager>();
        var (a, b) = (Guid.NewGuid(), Guid.NewGuid());
        var tags = await m.CreateManyAsync(Guid.NewGuid(), [(a, "new"), (b, "hot")]);
        Assert.Equal([(a, "new"), (b, "hot")], tags.Select(x => (x.TagId, x.TagName)));
        // Tags keep the given order and id-to-name pairing. An empty list is refused.
        await Assert.ThrowsAsync<BusinessException>(() => m.CreateManyAsync(Guid.NewGuid(), []));
    }
}
