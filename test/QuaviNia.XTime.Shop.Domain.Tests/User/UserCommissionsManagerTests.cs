/*
 * Tests the user commission manager, which keeps one record per user and site holding four
 * amounts. Create refuses a duplicate, an unknown site and a negative amount. The NoSave delta
 * methods only change the entity in memory, and UpdateManyAsync persists a batch of changed
 * entities together.
 */
using QuaviNia.XTime.Shop.User;
using QuaviNia.XTime.Shop.User.Manager;
using Volo.Abp;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class UserCommissionsManagerTests : ShopTestBase
{
    [Fact]
    public async Task Commission_is_stored_found_by_user_and_site_then_overwritten()
    {
        var m = Get<UserCommissionsManager>();
        var userId = Guid.NewGuid();
        // The four amounts become Total, Withdraw, PendingAuditingWithdraw and PendingSettlement
        // in that order, as the delta test below confirms.
        var c = await m.CreateAsync(userId, SiteCode, 100, 10, 5, 20);

        var found = await m.GetByUserIdSiteCodeAsync(userId, SiteCode);
        // Assert.Same proves the lookup returns the very instance that Create stored.
        Assert.Same(c, found);
        Assert.Equal((Site.Id, 100m, 20m), (found.SiteId, found.Total, found.PendingSettlement));

        await m.UpdateAsync(c.Id, 1, 2, 3, 4);
        var u = await m.GetAsync(c.Id);
        Assert.Equal((1m, 2m, 3m, 4m), (u.Total, u.Withdraw, u.PendingAuditingWithdraw, u.PendingSettlement));
    }

    [Fact]
    public async Task Second_record_unknown_site_and_negative_amount_are_refused()
    {
        var m = Get<UserCommissionsManager>();
        var userId = Guid.NewGuid();
        await m.CreateAsync(userId, SiteCode, 0, 0, 0, 0);

        var dup = await Assert.ThrowsAsync<UserFriendlyException>(() => m.CreateAsync(userId, SiteCode, 1, 0, 0, 0));
        Assert.Equal("用户佣金信息已存在", dup.Message);
        var site = await Assert.ThrowsAsync<UserFriendlyException>(() => m.CreateAsync(Guid.NewGuid(), "nope", 0, 0, 0, 0));
        Assert.Equal("站点不存在", site.Message);
        // A negative starting amount fails with ArgumentException, a different type from the
        // duplicate and site refusals.
        await Assert.ThrowsAsync<ArgumentException>(() => m.CreateAsync(Guid.NewGuid(), SiteCode, -1, 0, 0, 0));

        Assert.Null(await m.GetByUserIdSiteCodeAsync(userId, "nope"));
        // None of the refused calls left a record behind; only the first create is stored.
        Assert.Single(await Get<IUserCommissionsRepository>().GetListAsync());
    }

    [Fact]
    public async Task Deltas_add_to_each_amount_and_floor_at_zero_then_update_many_saves()
    {
        var m = Get<UserCommissionsManager>();
        var a = await m.CreateAsync(Guid.NewGuid(), SiteCode, 100, 10, 5, 30);
        var b = await m.CreateAsync(Guid.NewGuid(), SiteCode, 100, 10, 5, 30);

        await m.UpdateTotalNoSaveAsync(a, 20);
        await m.UpdateWithdrawNoSaveAsync(a, -4);
        await m.UpdatePendingAuditingWithdrawNoSaveAsync(a, 7);
        // Worked for a: 100+20=120, 10-4=6, 5+7=12, and 30-50 would be -20 but floors at 0.
        await m.UpdatePendingSettlementNoSaveAsync(a, -50);
        // For b each subtraction overshoots (100-120, 10-11, 5-6), so each amount lands on 0,
        // while the untouched pending settlement stays at 30.
        await m.UpdateTotalNoSaveAsync(b, -120);
        await m.UpdateWithdrawNoSaveAsync(b, -11);
        await m.UpdatePendingAuditingWithdrawNoSaveAsync(b, -6);
        await m.UpdateManyAsync([a, b]);

        var x = await m.GetAsync(a.Id);
        var y = await m.GetAsync(b.Id);
        Assert.Equal((120m, 6m, 12m, 0m), (x.Total, x.Withdraw, x.PendingAuditingWithdraw, x.PendingSettlement));
        Assert.Equal((0m, 0m, 0m, 30m), (y.Total, y.Withdraw, y.PendingAuditingWithdraw, y.PendingSettlement));
    }
}
