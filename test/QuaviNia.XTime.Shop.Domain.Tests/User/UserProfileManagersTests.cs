/*
 * Tests the managers for user addresses, capital account entries, coupons, extended user data and
 * user levels. Each site-bound create resolves the site code to the stored site, but the failure
 * type differs. Addresses, capital accounts and levels throw BusinessException, while coupons
 * throw a plain Exception. Update methods change the passed entity in place, and value checks
 * throw ArgumentException.
 */
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.User;
using QuaviNia.XTime.Shop.User.Manager;
using Volo.Abp;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class UserProfileManagersTests : ShopTestBase
{
    /// <summary>
    /// The numeric and name pairs are the ids and names of province, city and county, as the update
    /// assertion reads them back.
    /// </summary>
    private Task<UserAddresses> Address(string siteCode, bool isDefault = true) =>
        Get<UserAddressesManager>().CreateAsync(Guid.NewGuid(), siteCode, Guid.NewGuid(), 1, "P", 2, "C", 3, "Q", "Road 1", "Li", "138", isDefault);

    private Task<UserCapitalAccounts> Capital(string siteCode, CapitalType type, CapitalChanngeType change) =>
        Get<UserCapitalAccountsManager>().CreateAsync(siteCode, Guid.NewGuid(), 10, 5, 15, 0, type, change, "s");

    private Task<UserLevels> Level(string siteCode) =>
        Get<UserLevelManager>().CreateAsync(Guid.NewGuid(), siteCode, "Silver", "s", 0, 100, true, "i", "#fff", "b", "{}", 1);

    [Fact]
    public async Task Address_is_created_for_the_site_then_updated_and_undefaulted()
    {
        var m = Get<UserAddressesManager>();
        var a = await Address(SiteCode);
        Assert.Equal((Site.Id, SiteCode, true), (a.SiteId, a.SiteCode, a.IsDefault));

        await m.UpdateAsync(a, 4, "P2", 5, "C2", 6, "Q2", "Road 2", "Wang", "139", true);
        Assert.Equal((4, "C2", 6, "Road 2", "Wang", "139"), (a.ProvinceId, a.CityName, a.CountyId, a.Address, a.UserName, a.Mobile));

        await m.UpdateIsDefaultAsync(a, false);
        Assert.False(a.IsDefault);
    }

    [Fact]
    public async Task Address_for_an_unknown_site_is_refused()
    {
        await Assert.ThrowsAsync<BusinessException>(() => Address("nope"));
    }

    [Fact]
    public async Task Capital_account_takes_the_site_and_types()
    {
        var c = await Capital(SiteCode, CapitalType.Expenditure, CapitalChanngeType.Withdrawal);

        Assert.Equal((Site.Id, SiteCode, CapitalType.Expenditure, CapitalChanngeType.Withdrawal, 15m),
            (c.SiteId, c.SiteCode, c.Type, c.ChanngeType, c.NewCapital));
    }

    [Fact]
    public async Task Capital_account_refuses_unknown_site_first_then_undefined_types()
    {
        // Both the site and the type are wrong here, and the site message comes back, so the site
        // lookup runs before the type checks.
        var site = await Assert.ThrowsAsync<BusinessException>(() => Capital("nope", (CapitalType)99, CapitalChanngeType.Commission));
        Assert.Equal("siteCode不存在。", site.Message);

        var type = await Assert.ThrowsAsync<BusinessException>(() => Capital(SiteCode, (CapitalType)99, CapitalChanngeType.Commission));
        var change = await Assert.ThrowsAsync<BusinessException>(() => Capital(SiteCode, CapitalType.Income, (CapitalChanngeType)99));
        Assert.Equal("type类型不正确。", type.Message);
        // Either undefined enum gives the same message, so the message cannot tell which one
        // failed.
        Assert.Equal("type类型不正确。", change.Message);
    }

    [Fact]
    public async Task Coupon_starts_unused_then_is_marked_used()
    {
        var m = Get<UserCouponsManager>();
        var c = await m.CreateAsync(SiteCode, Guid.NewGuid(), Guid.NewGuid(), "C", "s", ShopCouponsType.Cash, 5, 50,
            DateTime.Today, DateTime.Today.AddDays(7), "img", ShopGoodsCouponsType.全场);
        Assert.Equal((Site.Id, SiteCode, false), (c.SiteId, c.SiteCode, c.IsUsed));

        await m.UpdateIsUsedAsync(c, true);
        Assert.True(c.IsUsed);
    }

    [Fact]
    public async Task Coupon_for_an_unknown_site_is_refused()
    {
        await Assert.ThrowsAsync<Exception>(() => Get<UserCouponsManager>().CreateAsync("nope", Guid.NewGuid(), Guid.NewGuid(), "C", "s",
            ShopCouponsType.Cash, 5, 50, DateTime.Today, DateTime.Today, "img", ShopGoodsCouponsType.全场));
    }

    [Fact]
    public async Task Extends_are_created_then_capital_union_id_and_nickname_change()
    {
        var m = Get<UserExtendsManager>();
        var userId = Guid.NewGuid();
        // The two amounts become Capital and CapitalNonWithdrawal; this manager takes no site
        // code.
        var e = await m.CreateAsync(userId, 10, 2, "u1", "n1", "a");
        Assert.Equal((userId, 10m, 2m, "u1", "n1"), (e.UserId, e.Capital, e.CapitalNonWithdrawal, e.UnionId, e.WeChatNickName));

        await m.UpdateCapitalAsync(e, 30);
        // Zero is accepted; only negative capital is refused, as the next test shows.
        await m.UpdateCapitalNonWithdrawalAsync(e, 0);
        await m.UpdateUnionIdAsync(e, "u2");
        await m.UpdateWeChatNickNameAsync(e, "n2");
        Assert.Equal((30m, 0m, "u2", "n2"), (e.Capital, e.CapitalNonWithdrawal, e.UnionId, e.WeChatNickName));
    }

    [Fact]
    public async Task Extends_refuse_negative_capital_on_create_and_update()
    {
        var m = Get<UserExtendsManager>();
        await Assert.ThrowsAsync<ArgumentException>(() => m.CreateAsync(Guid.NewGuid(), -1, 0, "u", "n", "a"));

        var e = await m.CreateAsync(Guid.NewGuid(), 10, 0, "u", "n", "a");
        await Assert.ThrowsAsync<ArgumentException>(() => m.UpdateCapitalAsync(e, -1));
        // The refused update left Capital at 10, so the check runs before the value is assigned.
        Assert.Equal(10m, e.Capital);
    }

    [Fact]
    public async Task Level_is_created_for_the_site_then_renamed()
    {
        var l = await Level(SiteCode);
        Assert.Equal((Site.Id, SiteCode, "Silver"), (l.SiteId, l.SiteCode, l.Name));

        await Get<UserLevelManager>().ChangeNameAsync(l, "Gold");
        Assert.Equal("Gold", l.Name);
    }

    [Fact]
    public async Task Level_refuses_unknown_site_ignores_empty_name_and_refuses_blank_name()
    {
        await Assert.ThrowsAsync<BusinessException>(() => Level("nope"));

        var m = Get<UserLevelManager>();
        var l = await Level(SiteCode);
        // An empty name is skipped without error while whitespace throws, so an empty name means
        // no change.
        await m.ChangeNameAsync(l, "");
        Assert.Equal("Silver", l.Name);
        await Assert.ThrowsAsync<ArgumentException>(() => m.ChangeNameAsync(l, " "));
    }
}
