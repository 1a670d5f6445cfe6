/*
 * Tests the points-mall managers for activities, activity goods and activity orders, each against
 * a freshly started module that holds one stored site. Each create call takes a site code,
 * resolves it to the stored site and copies both the site's Id and the code onto the new entity.
 * An unknown code throws a plain Exception. Update and status calls change the passed entity in
 * place, so the assertions read the same instance without reloading it.
 */
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Service.Manager;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class PointsMallManagerTests : ShopTestBase
{
    /// <summary>
    /// A fixed base date keeps the expected start and end times exact in the tuple comparisons.
    /// </summary>
    private static readonly DateTime Start = new(2024, 1, 1);

    [Fact]
    public async Task Activity_is_created_for_the_site_then_updated_and_its_status_set()
    {
        var m = Get<PointsMallActivityManager>();
        var a = await m.CreateAsync(SiteCode, "A", Start, Start.AddDays(7), true, 2, Status.Enable);
        Assert.Equal((Site.Id, SiteCode, "A", 2, Status.Enable), (a.SiteId, a.SiteCode, a.Name, a.LimitCount, a.Status));

        await m.UpdateAsync(a, "B", Start.AddDays(1), Start.AddDays(9), false, 5, Status.Horizontal);
        Assert.Equal(("B", Start.AddDays(1), Start.AddDays(9), false, 5, Status.Horizontal),
            (a.Name, a.StartTime, a.EndTime, a.IsDirectBuy, a.LimitCount, a.Status));

        await m.UpdateStatus(a, Status.Disable);
        Assert.Equal(Status.Disable, a.Status);
    }

    [Fact]
    public async Task Activity_goods_remainder_drops_by_one_per_call()
    {
        var m = Get<PointsMallActivityGoodsManager>();
        // The trailing numbers are release count 10, remainder count 1, points 100 and money 9.9,
        // in the order the assertion reads them back.
        var g = await m.CreateAsync(SiteCode, Guid.NewGuid(), Guid.NewGuid(), "G", Guid.NewGuid(), "S", 10, 1, 100, 9.9m);
        Assert.Equal((Site.Id, SiteCode, 10, 1, 100, 9.9m), (g.SiteId, g.SiteCode, g.ReleaseCount, g.RemainderCount, g.Points, g.Money));

        // The call takes no amount, so one call lowers the remainder by exactly one, from 1 to 0.
        await m.UpdateRemainderCount(g);
        Assert.Equal(0, g.RemainderCount);
    }

    [Fact]
    public async Task Activity_order_links_the_given_ids_to_the_site()
    {
        Guid act = Guid.NewGuid(), goods = Guid.NewGuid(), order = Guid.NewGuid();
        var o = await Get<PointsMallActivityOrderManager>().CreateAsync(SiteCode, act, goods, order);

        Assert.NotEqual(Guid.Empty, o.Id);
        Assert.Equal((Site.Id, SiteCode, act, goods, order), (o.SiteId, o.SiteCode, o.ActivityId, o.ActivityGoodsId, o.OrderId));
    }

    [Fact]
    public async Task Unknown_site_code_is_refused()
    {
        var ex = await Assert.ThrowsAsync<Exception>(() => Get<PointsMallActivityManager>()
            .CreateAsync("nope", "A", Start, Start, true, 1, Status.Enable));
        // Only the activity manager's message is checked; the other two managers only have to
        // throw the same exception type.
        Assert.Equal("SiteCode不存在！", ex.Message);
        await Assert.ThrowsAsync<Exception>(() => Get<PointsMallActivityGoodsManager>()
            .CreateAsync("nope", Guid.NewGuid(), Guid.NewGuid(), "G", Guid.NewGuid(), "S", 1, 1, 1, 1m));
        await Assert.ThrowsAsync<Exception>(() => Get<PointsMallActivityOrderManager>()
            .CreateAsync("nope", Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid()));
    }
}
