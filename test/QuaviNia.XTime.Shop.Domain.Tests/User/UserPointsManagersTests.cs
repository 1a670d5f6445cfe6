/*
 * Tests the user points ledger, whose entries each record a change and a remaining balance,
 * together with the exchange rule and exchange history managers. The Points helper creates entries
 * a few milliseconds apart so their CreateTime values order them. Tests insert the entries out of
 * order to show that reads sort by time, not by insertion. Expired-points consumption takes from
 * the oldest entries that still have a balance and returns the entries it changed.
 */
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.User;
using QuaviNia.XTime.Shop.User.Manager;
using Volo.Abp;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class UserPointsManagersTests : ShopTestBase
{
    private readonly Guid _user = Guid.NewGuid();

    private async Task<UserPoints> Points(int add)
    {
        // A negative amount ends with RemainderPoints 0, so spent entries carry no balance.
        var p = await Get<UserPointsManager>().CreateAsync(SiteCode, _user, add, 0, add, "s", PointSource.SignIn);
        // The delay keeps CreateTime values distinct, so ordering by time is deterministic.
        await Task.Delay(5);
        return p;
    }

    [Fact]
    public async Task Points_entry_keeps_earnings_for_a_year_and_the_newest_is_the_users_points()
    {
        var repo = Get<IUserPointsRepository>();
        var a = await Points(20);
        var b = await Points(-5);
        await repo.InsertAsync(b);
        await repo.InsertAsync(a);

        Assert.Equal((Site.Id, SiteCode, 20), (a.SiteId, a.SiteCode, a.RemainderPoints));
        // Earnings expire one year after creation, compared by date only.
        Assert.Equal(a.CreateTime.AddYears(1).Date, a.EndTime.Date);
        Assert.Equal(0, b.RemainderPoints);
        // b was created last, so it is returned as the newest even though it was inserted first.
        Assert.Same(b, await Get<UserPointsManager>().GetUserPoints(_user, PointsType.Income));
        Assert.Null(await Get<UserPointsManager>().GetUserPoints(Guid.NewGuid(), PointsType.Income));

        await Get<UserPointsManager>().UpdateRemainderPointsAsync(a, 7);
        Assert.Equal(7, a.RemainderPoints);
    }

    [Fact]
    public async Task Points_for_an_unknown_site_are_refused()
    {
        await Assert.ThrowsAsync<Exception>(() => Get<UserPointsManager>().CreateAsync("nope", _user, 1, 0, 1, "s", PointSource.SignIn));
    }

    [Fact]
    public async Task Expired_points_are_consumed_oldest_first_and_spent_entries_are_skipped()
    {
        var repo = Get<IUserPointsRepository>();
        var old = await Points(20);
        var spent = await Points(-5);
        var mid = await Points(50);
        var young = await Points(40);
        foreach (var p in new[] { young, mid, spent, old })
        {
            await repo.InsertAsync(p);
        }

        // Consuming 30: old gives all of its 20, mid gives the other 10 and keeps 40, spent is
        // skipped for having nothing left, and young is not touched.
        var used = await Get<UserPointsManager>().ConsumeExpiredPointsAsync(_user, 30);
        Assert.Equal(new[] { old, mid }, used);
        Assert.Equal((0, 40, 40), (old.RemainderPoints, mid.RemainderPoints, young.RemainderPoints));

        used = await Get<UserPointsManager>().ConsumeExpiredPointsAsync(_user, 40);
        // Consuming 40 takes exactly mid's 40, and the drained old entry is not returned again.
        Assert.Equal(new[] { mid }, used);
        Assert.Equal(0, mid.RemainderPoints);

        // Asking for 100 with only young's 40 left drains young without error; after that there is
        // nothing left to consume.
        used = await Get<UserPointsManager>().ConsumeExpiredPointsAsync(_user, 100);
        Assert.Equal(new[] { young }, used);
        Assert.Equal(0, young.RemainderPoints);
        Assert.Empty(await Get<UserPointsManager>().ConsumeExpiredPointsAsync(_user, 1));
    }

    [Fact]
    public async Task Exchange_rule_is_created_enabled_then_updated_and_disabled()
    {
        var m = Get<UserPointsExchangeRulesManager>();
        var r = await m.CreateAsync("R", 0.1m, 10, 100);
        Assert.Equal(Status.Enable, r.Status);

        // The arguments are name, exchange rate, minimum points and maximum points, as the
        // read-back below shows.
        await m.UpdateAsync(r.Id, "R2", 0.2m, 20, 200);
        await m.UpdateStatusAsync(r.Id, Status.Disable);
        var g = await m.GetAsync(r.Id);
        Assert.Equal(("R2", 0.2m, 20, 200, Status.Disable), (g.Name, g.ExchangeRate, g.MinPoints, g.MaxPoints, g.Status));
    }

    [Fact]
    public async Task Only_one_rule_whatever_its_status_until_it_is_deleted()
    {
        var m = Get<UserPointsExchangeRulesManager>();
        var r = await m.CreateAsync("R", 0.1m, 10, 100);
        await m.UpdateStatusAsync(r.Id, Status.Disable);
        // A disabled rule still blocks a second one, so the limit counts rules of any status.
        await Assert.ThrowsAsync<UserFriendlyException>(() => m.CreateAsync("S", 0.1m, 10, 100));

        await m.DeleteAsync(r.Id);
        Assert.Equal(0, await m.GetCountAsync());
        await Assert.ThrowsAsync<UserFriendlyException>(() => m.GetAsync(r.Id));

        var s = await m.CreateAsync("S", 0.1m, 10, 100);
        Assert.Equal(1, await m.GetCountAsync());
        // An undefined status and a whitespace name are both refused without changing the rule, as
        // the final read shows.
        await Assert.ThrowsAsync<ArgumentException>(() => m.UpdateStatusAsync(s.Id, (Status)99));
        await Assert.ThrowsAsync<ArgumentException>(() => m.UpdateAsync(s.Id, " ", 0.1m, 1, 2));
        Assert.Equal((Status.Enable, "S"), ((await m.GetAsync(s.Id)).Status, s.Name));
    }

    [Fact]
    public async Task Exchange_history_is_stored_and_a_negative_amount_is_refused()
    {
        var m = Get<UserPointsExchangeHistoryManager>();
        var ruleId = Guid.NewGuid();
        var h = await m.CreateAsync(_user, 100, 10m, ruleId);

        Assert.Same(h, await Get<IUserPointsExchangeHistoryRepository>().GetAsync(h.Id));
        Assert.Equal((_user, 100, 10m, ruleId), (h.UserId, h.PointsUsed, h.AmountReceived, h.ExchangeRuleId));
        // A negative amount received is refused, and nothing is stored for it.
        await Assert.ThrowsAsync<UserFriendlyException>(() => m.CreateAsync(_user, 1, -1m, null));
        Assert.Single(await Get<IUserPointsExchangeHistoryRepository>().GetListAsync());
    }
}
