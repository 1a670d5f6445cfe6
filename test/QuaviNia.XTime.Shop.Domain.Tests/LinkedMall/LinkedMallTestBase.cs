/*
 * Factory helpers for LinkedMall tests. Each method asks the matching manager for a new entity
 * built from fixed literal values, uses fresh Guids wherever an id is taken, and returns the
 * creation task without awaiting it. Site and channel default to the base class codes, so a test
 * passes a different code only when it wants to hit an unknown-site or unknown-channel path. None
 * of these helpers stores the entity in a repository.
 */
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.LinkedMall;
using QuaviNia.XTime.Shop.LinkedMall.Manager;

namespace QuaviNia.Shop.Tests;

public abstract class LinkedMallTestBase : ShopTestBase
{
    /// <summary>
    /// The task is returned unawaited, so any exception the manager raises only surfaces when the
    /// caller awaits it.
    /// </summary>
    protected Task<LinkedMallMainOrder> MainOrder(string site = SiteCode, string channel = ChannelCode) =>
        Get<LinkedMallMainOrderManager>().CreateAsync(site, channel, "D1", "M1", "2", "2590", "2",
            "2024-05-01 10:00:00", Guid.NewGuid(), "T1", Guid.NewGuid(), "O1");

    protected Task<LinkedMallSubOrder> SubOrder(string site = SiteCode, string channel = ChannelCode) =>
        Get<LinkedMallSubOrderManager>().CreateAsync(site, channel, "D1", "M1", "S1", "I1", "pic", "2590", "Cup", "3",
            "K1", "Red", "4", "3", Guid.NewGuid(), "T1", Guid.NewGuid(), "O1", Guid.NewGuid());

    protected Task<LinkedMallSubOrderAfterSale> AfterSale(string site = SiteCode, string channel = ChannelCode) =>
        Get<LinkedMallSubOrderAfterSaleManager>().CreateAsync(site, channel, "M1", "S1", BizClaimType.RefundOnly,
            SubOrderGoodsStatus.NotShipped, true, 1m, 9m, "r1,r2");

    protected Task<LinkedMallProcureGoods> Procure(string site = SiteCode, string channel = ChannelCode) =>
        Get<LinkedMallProcureGoodsManager>().CreateAsync(site, channel, "D1", DistributionTradeStatus.PlaceOrder,
            Guid.NewGuid(), "T1", Guid.NewGuid(), "O1", "new");

    /// <summary>
    /// If no prices are passed, the params array is empty and a one-element list holding 1999 is
    /// sent. Otherwise the given prices are copied into a list in order, so passing 5 and 6 sends
    /// [5, 6].
    /// </summary>
    protected Task<LinkedMallGoods> Goods(string category = "entity", string site = SiteCode, string channel = ChannelCode,
        params long?[] prices) =>
        Get<LinkedMallGoodsManager>().CreateAsync(site, channel, "DM1", "LM1", null, "Cup", 7, "1,7", category, 1, null,
            null, prices.Length == 0 ? new List<long?> { 1999 } : prices.ToList(), "pic");

    protected Task<LinkedMallLogistics> Logistics(string site = SiteCode, string channel = ChannelCode) =>
        Get<LinkedMallLogisticsManager>().CreateAsync(site, channel, "M1", "S1", "SF1", "SF", "sf", "1700000000000");
}
