using QuaviNia.XTime.Common.Enum;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Distribution.Interface;
using QuaviNia.XTime.Shop.Distribution.Manager;
using QuaviNia.XTime.Shop.User;
using QuaviNia.XTime.Site.Site;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class DistributionGroupsManagerTests : ShopTestBase
{
    [Fact]
    public async Task Create_builds_a_group_on_the_stored_site()
    {
        var g = await Get<DistributionGroupsManager>().CreateAsync(SiteCode, "Gold", "top", "gold", 3, Status.Disable);

        Assert.Equal((Site.Id, SiteCode), (g.SiteId, g.SiteCode));
        Assert.Equal(("Gold", "top", "gold", 3, Status.Disable), (g.Name, g.Synopsis, g.Code, g.Sort, g.Status));
    }

    [Fact]
    public async Task Create_checks_site_unique_name_and_code_per_site_and_status()
    {
        var m = Get<DistributionGroupsManager>();
        await Get<IDistributionGroupsRepository>().InsertAsync(await m.CreateAsync(SiteCode, "Gold", null, "gold", 1, Status.Enable));
        await Get<ISitesRepository>().InsertAsync(new Sites(Guid.NewGuid(), "site-2"));

        var e = await Assert.ThrowsAsync<Exception>(() => m.CreateAsync("nope", "Silver", null, "silver", 1, Status.Enable));
        Assert.Equal("siteCode不存在。", e.Message);
        e = await Assert.ThrowsAsync<Exception>(() => m.CreateAsync(SiteCode, "Gold ", null, "silver", 1, Status.Enable));
        Assert.Equal("name已经存在。", e.Message);
        e = await Assert.ThrowsAsync<Exception>(() => m.CreateAsync(SiteCode, "Silver", null, "gold", 1, Status.Enable));
        Assert.Equal("code已经存在。", e.Message);
        e = await Assert.ThrowsAsync<Exception>(() => m.CreateAsync(SiteCode, "Silver", null, "silver", 1, (Status)99));
        Assert.Equal("status类型不正确。", e.Message);
        Assert.Equal("site-2", (await m.CreateAsync("site-2", "Gold", null, "gold", 1, Status.Enable)).SiteCode);
    }
}

public class DistributionGroupsUserManagerTests : ShopTestBase
{
    [Fact]
    public async Task Create_joins_the_user_and_sets_inviter_and_group()
    {
        var m = Get<DistributionGroupsUserManager>();
        var inviter = await Get<IUsersRepository>().InsertAsync(new Users { Name = "ann", PhoneNumber = "13800000001" });
        var group = await Get<IDistributionGroupsRepository>().InsertAsync(await Get<DistributionGroupsManager>().CreateAsync(SiteCode, "Gold", null, "gold", 1, Status.Enable));
        var user = Guid.NewGuid();

        var ug = await m.CreateAsync(SiteCode, user);
        await m.UpdateInviterUser(ug, "13800000001");
        await m.UpdateGroup(ug, group.Id);

        Assert.Equal((Site.Id, user, Status.Enable, ReviewStatus.AwaitingAudit), (ug.SiteId, ug.UserId, ug.Status, ug.ReviewStatus));
        Assert.Equal((inviter.Id, "ann", group.Id), (ug.InviterId!.Value, ug.InviterName, ug.GroupId));
    }

    [Fact]
    public async Task Unknown_site_user_already_joined_unknown_phone_or_group_throw()
    {
        var m = Get<DistributionGroupsUserManager>();
        var user = Guid.NewGuid();
        var ug = await Get<IDistributionUserGroupsRepository>().InsertAsync(await m.CreateAsync(SiteCode, user));

        Assert.Equal("siteCode不存在。", (await Assert.ThrowsAsync<Exception>(() => m.CreateAsync("nope", Guid.NewGuid()))).Message);
        Assert.Equal("currentUserId已经存在。", (await Assert.ThrowsAsync<Exception>(() => m.CreateAsync(SiteCode, user))).Message);
        Assert.Equal("InviterPhone不存在。", (await Assert.ThrowsAsync<Exception>(() => m.UpdateInviterUser(ug, "000"))).Message);
        Assert.Equal("groupId不存在。", (await Assert.ThrowsAsync<Exception>(() => m.UpdateGroup(ug, Guid.NewGuid()))).Message);
    }
}
