using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Marketing;
using QuaviNia.XTime.Shop.Marketing.Interface;
using QuaviNia.XTime.Shop.Marketing.Manager;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Identity;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class EquityCardDistributionUserRelationshipManagerTests : ShopTestBase
{
    private async Task<(Guid Id, string Code)> User(string name)
    {
        var u = await Get<IIdentityUserRepository>().InsertAsync(new IdentityUser(Guid.NewGuid(), name, ""));
        var c = await Get<EquityCardDistributionUserCodesManager>().CreateAsync(u.Id, Status.Enable);
        await Get<IEquityCardDistributionUserCodesRepository>().InsertAsync(c);
        return (u.Id, c.Code);
    }

    private async Task<List<EquityCardDistributionUserRelationship>> Bind(Guid user, string code, string site = SiteCode)
    {
        var list = await Get<EquityCardDistributionUserRelationshipManager>().CreateAsync(site, user, code);
        foreach (var r in list)
        {
            await Get<IEquityCardDistributionUserRelationshipRepository>().InsertAsync(r);
        }
        return list;
    }

    [Fact]
    public async Task Binds_one_tier_under_a_root_inviter_and_two_under_an_invited_one()
    {
        var (g, a, u) = (await User("G"), await User("A"), await User("U"));

        var one = await Bind(a.Id, g.Code);
        var two = await Bind(u.Id, a.Code);

        var r = Assert.Single(one);
        Assert.Equal((a.Id, "A", g.Id, "G", 1, Site.Id), (r.UserId, r.UserName, r.InviterId, r.InviterName, r.Layer, r.SiteId));
        Assert.Equal(new[] { (a.Id, 1), (g.Id, 2) }, two.Select(x => (x.InviterId, x.Layer)));
        Assert.All(two, x => Assert.Equal(u.Id, x.UserId));
    }

    [Fact]
    public async Task Binds_nothing_for_own_code_a_loop_or_a_user_already_bound_but_binds_one_who_invited()
    {
        var (g, a, b, u, w) = (await User("G"), await User("A"), await User("B"), await User("U"), await User("W"));
        await Bind(a.Id, g.Code);
        await Bind(b.Id, a.Code);
        await Bind(w.Id, u.Code);

        Assert.Empty(await Bind(a.Id, a.Code));
        Assert.Empty(await Bind(g.Id, a.Code));
        Assert.Empty(await Bind(g.Id, b.Code));
        Assert.Empty(await Bind(b.Id, w.Code));
        Assert.Equal(new[] { a.Id, g.Id }, (await Bind(u.Id, a.Code)).Select(x => x.InviterId));
    }

    [Fact]
    public async Task A_disabled_relation_is_stored_and_no_second_tier_is_bound_through_it()
    {
        var (g, a, u) = (await User("G"), await User("A"), await User("U"));
        var r = Assert.Single(await Bind(a.Id, g.Code));

        await Get<EquityCardDistributionUserRelationshipManager>().SetStatus(r, EquityCardDistributionUserRelationshipStatus.Disable);
        await Get<IEquityCardDistributionUserRelationshipRepository>().UpdateAsync(r);

        Assert.Equal(EquityCardDistributionUserRelationshipStatus.Disable,
            (await Get<IEquityCardDistributionUserRelationshipRepository>().GetAsync(r.Id)).Status);
        Assert.Equal(new[] { (a.Id, 1) }, (await Bind(u.Id, a.Code)).Select(x => (x.InviterId, x.Layer)));
    }

    [Fact]
    public async Task Refuses_unknown_site_user_and_code_and_an_undefined_status()
    {
        var (g, a) = (await User("G"), await User("A"));
        var r = Assert.Single(await Bind(a.Id, g.Code));

        await Assert.ThrowsAsync<BusinessException>(() => Bind(a.Id, g.Code, "nope"));
        await Assert.ThrowsAsync<EntityNotFoundException>(() => Bind(Guid.NewGuid(), g.Code));
        await Assert.ThrowsAsync<BusinessException>(() => Bind(a.Id, "missing"));
        await Assert.ThrowsAsync<ArgumentException>(() => Get<EquityCardDistributionUserRelationshipManager>()
            .SetStatus(r, (EquityCardDistributionUserRelationshipStatus)99));
    }
}
