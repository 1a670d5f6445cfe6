/*
 * Exercises the group-solitaire campaign, goods and order managers. Each test creates an entity
 * through its manager, then calls the update methods on that same instance and checks its
 * properties directly, without reading it back from a repository. The last test sends an unknown
 * site code to each of the three creation methods and expects the plain Exception type.
 */
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Marketing.Manager;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class GroupSolitaireManagerTests : ShopTestBase
{
    private static readonly DateTime Start = new(2024, 5, 1);

    [Fact]
    public async Task Creates_a_campaign_and_changes_it()
    {
        var m = Get<GroupSolitaireManager>();
        var g = await m.CreateAsync(SiteCode, "Tea", "syn", "a.png", Start, Start.AddDays(7), Guid.NewGuid(), false);
        // A new campaign starts with zero visits and joins, an empty goods JSON string and the
        // Effective status, because none of these is a creation argument.
        Assert.Equal((Site.Id, 0, 0, "", Status.Effective), (g.SiteId, g.VisitCount, g.JoinCount, g.OrderGoodsJson, g.Status));

        await m.UpdateAsync(g, "Coffee", "s2", "b.png", Start.AddDays(1), Start.AddDays(2), true);
        Assert.Equal(("Coffee", Start.AddDays(1), Start.AddDays(2), true), (g.Title, g.StartTime, g.EndTime, g.IsPublic));

        await m.UpdateIsPublicAsync(g, false);
        // Each visit call adds one, so two calls give 2. The join count adds its signed argument,
        // so 3 and then -1 leave 2.
        await m.UpdateVisitCountAsync(g);
        await m.UpdateVisitCountAsync(g);
        await m.UpdateJoinCountAsync(g, 3);
        await m.UpdateJoinCountAsync(g, -1);
        await m.UpdateOrderGoodsJsonAsync(g, "[{\"sku\":1}]");
        await m.UpdateStatusAsync(g, Status.Disable);
        // Every value set by the earlier calls is still present together, so none of the updates
        // overwrote another field.
        Assert.Equal((false, 2, 2, "[{\"sku\":1}]", Status.Disable), (g.IsPublic, g.VisitCount, g.JoinCount, g.OrderGoodsJson, g.Status));
    }

    [Fact]
    public async Task Goods_purchase_count_grows_by_the_delta()
    {
        var m = Get<GroupSolitaireGoodsManager>();
        var gid = Guid.NewGuid();
        var goods = await m.CreateAsync(SiteCode, gid, Guid.NewGuid(), "Tea", Guid.NewGuid(), "500g");
        // Purchase count starts at zero no matter what the creation arguments are.
        Assert.Equal((Site.Id, gid, "500g", 0), (goods.SiteId, goods.GroupSolitaireId, goods.SkuName, goods.PurchaseCount));

        await m.UpdatePurchaseCountAsync(goods, 3);
        await m.UpdatePurchaseCountAsync(goods, 2);
        // Purchase count accumulates the deltas: 0 + 3 + 2 = 5.
        Assert.Equal(5, goods.PurchaseCount);
    }

    [Fact]
    public async Task Order_starts_unsynchronised_and_is_then_synchronised()
    {
        var m = Get<GroupSolitaireOrderManager>();
        var orderId = Guid.NewGuid();
        var o = await m.CreateAsync(SiteCode, Guid.NewGuid(), orderId, Guid.NewGuid(), Guid.NewGuid());
        // The order keeps the site code as well as the site id, and starts with IsSynchronous
        // false.
        Assert.Equal((Site.Code, orderId, false), (o.SiteCode, o.OrderId, o.IsSynchronous));

        await m.UpdateIsSynchronousAsync(o, true);
        Assert.True(o.IsSynchronous);
    }

    [Fact]
    public async Task Unknown_site_is_refused_by_each_manager()
    {
        var id = Guid.NewGuid();
        await Assert.ThrowsAsync<Exception>(() => Get<GroupSolitaireManager>().CreateAsync("nope", "t", "s", "i", Start, Start, id, true));
        await Assert.ThrowsAsync<Exception>(() => Get<GroupSolitaireGoodsManager>().CreateAsync("nope", id, id, "g", id, "s"));
        await Assert.ThrowsAsync<Exception>(() => Get<GroupSolitaireOrderManager>().CreateAsync("nope", id, id, id, id));
    }
}
