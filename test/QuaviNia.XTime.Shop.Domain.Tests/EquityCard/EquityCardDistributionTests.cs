using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Shop.Marketing;
using QuaviNia.XTime.Shop.Marketing.Config;
using QuaviNia.XTime.Shop.Marketing.Interface;
using QuaviNia.XTime.Shop.Marketing.Manager;
using Volo.Abp;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class EquityCardDistributionGroupsManagerTests : ShopTestBase
{
    private Task<EquityCardDistributionGroups> New(string name, string code, Status s = Status.Enable, string site = SiteCode) =>
        Get<EquityCardDistributionGroupsManager>().CreateAsync(site, name, "", code, 1, s);

    [Fact]
    public async Task Creates_a_group_and_renames_it()
    {
        var g = await Get<IEquityCardDistributionGroupsRepository>().InsertAsync(await New("G1", "C01"));

        var r = await Get<EquityCardDistributionGroupsManager>().UpdateNameAsync(g.Id, "G2");

        Assert.Same(g, r);
        Assert.Equal(Site.Id, g.SiteId);
        Assert.Equal("C01", g.Code);
        Assert.Equal("G2", g.Name);
    }

    [Fact]
    public async Task Refuses_unknown_site_duplicate_name_or_code_undefined_status_and_missing_group()
    {
        var m = Get<EquityCardDistributionGroupsManager>();
        var repo = Get<IEquityCardDistributionGroupsRepository>();
        await repo.InsertAsync(await New("G1", "C01"));
        var g = await repo.InsertAsync(await New("G2", "C02"));

        Assert.Equal("siteCode不存在。", (await Assert.ThrowsAsync<Exception>(() => New("G3", "C03", site: "nope"))).Message);
        Assert.Equal("name已经存在。", (await Assert.ThrowsAsync<Exception>(() => New(" G1 ", "C03"))).Message);
        Assert.Equal("code已经存在。", (await Assert.ThrowsAsync<Exception>(() => New("G3", "C01"))).Message);
        Assert.Equal("status类型不正确。", (await Assert.ThrowsAsync<Exception>(() => New("G3", "C03", (Status)99))).Message);
        Assert.Equal("name不存在。", (await Assert.ThrowsAsync<Exception>(() => m.UpdateNameAsync(Guid.NewGuid(), "G3"))).Message);
        await Assert.ThrowsAsync<Exception>(() => m.UpdateNameAsync(g.Id, "G1"));
        Assert.Equal("G2", g.Name);
    }
}

public class EquityCardDistributionGroupsUserManagerTests : ShopTestBase
{
    [Fact]
    public async Task Adds_users_to_a_group_and_moves_one_from_its_group()
    {
        var m = Get<EquityCardDistributionGroupsUserManager>();
        var (g, g2, u) = (Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid());

        var list = await m.CreateAsync(new List<Guid> { u, Guid.NewGuid() }, g, Site.Id, SiteCode);
        foreach (var x in list)
        {
            await Get<IEquityCardDistributionUserGroupsRepository>().InsertAsync(x);
        }
        var moved = await m.UpdateGroupIdAsync(g, u, g2);

        Assert.Equal(2, list.Count);
        Assert.Equal(u, list[0].UserId);
        Assert.Equal(g, list[1].GroupId);
        Assert.Same(list[0], moved);
        Assert.Equal(g2, moved.GroupId);
        await Assert.ThrowsAsync<DataNotExistsErrorException>(() => m.UpdateGroupIdAsync(g, u, g2));
    }
}

public class EquityCardDistributionLevelManagerTests : ShopTestBase
{
    private Task<EquityCardDistributionLevels> New(string name, string site = SiteCode) =>
        Get<EquityCardDistributionLevelManager>().CreateAsync(site, name, "", false, "", "#fff", "",
            new DistributionLevelConfig { Bonus = 5m, CommissionConfigList = new() { new CommissionConfig { Layer = 1, Percent = 0.1m } } }, 1);

    [Fact]
    public async Task Creates_a_level_with_its_config_as_json()
    {
        var l = await New("L1");
        await Get<EquityCardDistributionLevelManager>().SetConfig(l, null);

        Assert.Equal(Site.Id, l.SiteId);
        Assert.Equal("#fff", l.CardBackGroundColor);
        Assert.Contains("\"Bonus\":5", l.Config);
        Assert.Contains("\"Percent\":0.1", l.Config);
    }

    [Fact]
    public async Task Refuses_unknown_site_and_a_name_used_on_the_site()
    {
        await Get<IEquityCardDistributionLevelsRepository>().InsertAsync(await New("L1"));

        Assert.Equal("siteCode不存在。", (await Assert.ThrowsAsync<Exception>(() => New("L2", "nope"))).Message);
        Assert.Equal("name已经存在。", (await Assert.ThrowsAsync<Exception>(() => New("L1"))).Message);
    }
}

public class EquityCardDistributionUserCodesManagerTests : ShopTestBase
{
    [Fact]
    public async Task Gives_a_user_an_eight_character_code_and_refuses_an_undefined_status()
    {
        var m = Get<EquityCardDistributionUserCodesManager>();
        var u = Guid.NewGuid();

        var c = await m.CreateAsync(u, Status.Enable);

        Assert.Equal(u, c.UserId);
        Assert.Equal(Status.Enable, c.Status);
        Assert.Equal(8, c.Code.Length);
        await Assert.ThrowsAsync<ArgumentException>(() => m.CreateAsync(u, (Status)99));
    }
}

public class EquityCardDistributionUserLevelsManagerTests : ShopTestBase
{
    [Fact]
    public async Task Creates_a_user_level_and_changes_it()
    {
        var m = Get<EquityCardDistributionUserLevelsManager>();
        var (u, l) = (Guid.NewGuid(), Guid.NewGuid());
        var ul = await Get<IEquityCardDistributionUserLevelsRepository>().InsertAsync(await m.CreateAsync($" {SiteCode}", u, Guid.NewGuid()));

        var r = await m.UpdateDistributionLevel(u, l);

        Assert.Same(ul, r);
        Assert.Equal(Site.Id, ul.SiteId);
        Assert.Equal(SiteCode, ul.SiteCode);
        Assert.Equal(l, ul.DistributionLevelId);
    }

    [Fact]
    public async Task Refuses_unknown_site_and_a_user_without_level()
    {
        var m = Get<EquityCardDistributionUserLevelsManager>();

        await Assert.ThrowsAsync<BusinessException>(() => m.CreateAsync("nope", Guid.NewGuid(), Guid.NewGuid()));
        await Assert.ThrowsAsync<DataNotExistsErrorException>(() => m.UpdateDistributionLevel(Guid.NewGuid(), Guid.NewGuid()));
    }
}
