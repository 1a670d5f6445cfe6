// The host's part: start the Shop module with ABP, store a site and a channel, create a product
// with GoodsManager and read it back.
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.Shop;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Goods;
using QuaviNia.XTime.Shop.Goods.Manager;
using QuaviNia.XTime.Site.Site;
using Volo.Abp;

// Creates the ABP application rooted at ShopDomainModule; Initialize must run before any service
// is resolved from its provider.
using var application = AbpApplicationFactory.Create<ShopDomainModule>();
application.Initialize();
var services = application.ServiceProvider;

// Stores the site and channel codes that the first CreateAsync call passes; the second call uses a
// site code that is never stored.
await services.GetRequiredService<ISitesRepository>().InsertAsync(new Sites(Guid.NewGuid(), "demo-site"));
await services.GetRequiredService<IChannelsRepository>().InsertAsync(new Channels(Guid.NewGuid(), "demo-channel"));

var goodsManager = services.GetRequiredService<GoodsManager>();
var goodsRepository = services.GetRequiredService<IGoodsRepository>();

// Every argument except the site code is fixed, and DateTime.Now is read anew on each call.
Task<Goods> CreateAsync(string siteCode) => goodsManager.CreateAsync(
    "demo-channel", siteCode, Guid.NewGuid(), "Tea set", "Four cups and a pot", "", "6901234567890",
    GoodsType.EquityCard, "", "", 199m, 259m, 120m, 10, 2, ReduceStockType.OnOrder, 0, 0, 5, 1,
    0, 0, 0, 0, 0, 0, 0, false, false, 0, true, "", "set", true, true, false, DateTime.Now, null, 0,
    GoodsStatus.OnShelf, GoodsOpeningTimeType.Immediately, DateTime.Now, false, "Buy", false, "",
    Guid.Empty, 0, "");

// The new product is stored through InsertAsync, and GetAsync then reads it back by its Id.
var goods = await goodsRepository.InsertAsync(await CreateAsync("demo-site"));
var stored = await goodsRepository.GetAsync(goods.Id);
Console.WriteLine($"Stored product: {stored.Name}, code {stored.Code}, site {stored.SiteCode}");

try
{
    // The result is discarded; only the exception this call throws matters here.
    await CreateAsync("no-such-site");
}
catch (Exception exception)
{
    Console.WriteLine($"Unknown site code: {exception.Message}");
}

// Shuts the modules down before the using declaration disposes the application.
application.Shutdown();
