using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Distribution;
using QuaviNia.XTime.Shop.Distribution.Interface;
using QuaviNia.XTime.Shop.Distribution.Manager;
using Volo.Abp;
using Volo.Abp.Identity;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class DistributionUserCodesManagerTests : ShopTestBase
{
    [Fact]
    public async Task Create_gives_the_user_an_eight_character_code()
    {
        var user = Guid.NewGuid();

        var c = await Get<DistributionUserCodesManager>().CreateAsync(user, Status.Disable);

        Assert.Equal((user, Status.Disable, 8), (c.UserId, c.Status, c.Code.Length));
    }

    [Fact]
    public async Task An_undefined_status_throws()
    {
        await Assert.ThrowsAsync<ArgumentException>(() => Get<DistributionUserCodesManager>().CreateAsync(Guid.NewGuid(), (Status)99));
    }
}

public class DistributionUserRelationshipManagerTests : ShopTestBase
{
    private async Task<IdentityUser> User(string name)
    {
        var u = await Get<IIdentityUserRepository>().InsertAsync(new IdentityUser(Guid.NewGuid(), name, "1"));
        await Get<IDistributionUserCodesRepository>().InsertAsync(new DistributionUserCodes(null, u.Id, "code-" + name, Status.Enable));
        return u;
    }

    private async Task<List<DistributionUserRelationship>> Bind(Guid user, string code)
    {
        var rows = await Get<DistributionUserRelationshipManager>().CreateAsync(SiteCode, user, code);
        foreach (var r in rows)
        {
            await Get<IDistributionUserRelationshipRepository>().InsertAsync(r);
        }
        return rows;
    }

    [Fact]
    public async Task Binds_one_tier_then_two_tiers_when_the_inviter_has_an_inviter()
    {
        var (a, b, c) = (await User("a"), await User("b"), await User("c"));

        var one = Assert.Single(await Bind(b.Id, "code-a"));
        Assert.Equal((Site.Id, b.Id, "b", a.Id, "a", 1), (one.SiteId, one.UserId, one.UserName, one.InviterId, one.InviterName, one.Layer));

        var two = await Bind(c.Id, " code-b ");
        Assert.Equal(new[] { (c.Id, b.Id, "b", 1), (c.Id, a.Id, "a", 2) }, two.Select(r => (r.UserId, r.InviterId, r.InviterName, r.Layer)));
    }

    [Fact]
    public async Task Unknown_site_or_invite_code_throws()
    {
        var m = Get<DistributionUserRelationshipManager>();
        var a = await User("a");

        await Assert.ThrowsAsync<BusinessException>(() => m.CreateAsync("nope", a.Id, "code-a"));
        await Assert.ThrowsAsync<BusinessException>(() => m.CreateAsync(SiteCode, a.Id, "nope"));
    }

    [Fact]
    public async Task Inviting_oneself_ones_own_inviter_or_a_user_already_bound_binds_nothing_but_one_who_invited_binds()
    {
        var (a, b, c, d) = (await User("a"), await User("b"), await User("c"), await User("d"));
        await Bind(b.Id, "code-a");
        await Bind(d.Id, "code-c");

        Assert.Empty(await Bind(a.Id, "code-a"));
        Assert.Empty(await Bind(a.Id, "code-b"));
        Assert.Empty(await Bind(b.Id, "code-d"));
        Assert.Equal(new[] { b.Id, a.Id }, (await Bind(c.Id, "code-b")).Select(r => r.InviterId));
    }
}
