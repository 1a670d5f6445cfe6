/*
 * Tests the sign-in, sign-in rule and sign-in prize managers against the one stored site. Creation
 * resolves the site code to the site's Id and keeps every other argument as given. An unknown code
 * throws Exception, and the message is checked for the sign-in manager alone.
 */
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Service.Manager;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class SignInManagerTests : ShopTestBase
{
    [Fact]
    public async Task Sign_in_takes_the_given_date_as_its_time()
    {
        var user = Guid.NewGuid();
        var day = new DateTime(2024, 3, 5);
        // The date passed in becomes CreateTime unchanged, so a sign-in can carry a day other than
        // the current one.
        var s = await Get<SignInManager>().CreateAsync(SiteCode, user, SignInType.Makeup, day);

        Assert.Equal((Site.Id, SiteCode, user, SignInType.Makeup, day), (s.SiteId, s.SiteCode, s.UserId, s.Type, s.CreateTime));
    }

    [Fact]
    public async Task Sign_in_rule_is_created_for_the_site()
    {
        // The prize config "{bad" is stored as given, so creation does not reject text that is not
        // valid JSON.
        var r = await Get<SignInRulesManager>().CreateAsync(SiteCode, "R", "syn", 7, "{bad", 3, true);

        Assert.Equal((Site.Id, SiteCode, "R", "syn", 7, "{bad", 3, true),
            (r.SiteId, r.SiteCode, r.Name, r.Synopsis, r.Days, r.SignInPrizeConfig, r.Sort, r.IsLoop));
    }

    [Fact]
    public async Task Sign_in_prize_is_created_unused_then_marked_used()
    {
        var m = Get<SignInPrizeManager>();
        Guid sign = Guid.NewGuid(), user = Guid.NewGuid(), rule = Guid.NewGuid();
        // The prize stamps its own creation time instead of taking one, so the test brackets that
        // time between clock reads taken before and after the call.
        var before = DateTime.Now;
        var p = await m.CreateAsync(SiteCode, sign, user, rule, SignInPrizeType.Coupon, 2, false);

        Assert.Equal((Site.Id, SiteCode, sign, user, rule, SignInPrizeType.Coupon, 2, false),
            (p.SiteId, p.SiteCode, p.SignInId, p.UserId, p.RuleId, p.PrizeType, p.Count, p.IsUsed));
        Assert.InRange(p.CreateTime, before, DateTime.Now);

        await m.UpdateIsUsedAsync(p, true);
        Assert.True(p.IsUsed);
    }

    [Fact]
    public async Task Unknown_site_code_is_refused()
    {
        var ex = await Assert.ThrowsAsync<Exception>(() => Get<SignInManager>()
            .CreateAsync("nope", Guid.NewGuid(), SignInType.Daily, DateTime.Today));
        Assert.Equal("SiteCode不存在！", ex.Message);
        await Assert.ThrowsAsync<Exception>(() => Get<SignInRulesManager>()
            .CreateAsync("nope", "R", "s", 1, "{}", 1, false));
        await Assert.ThrowsAsync<Exception>(() => Get<SignInPrizeManager>()
            .CreateAsync("nope", Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), SignInPrizeType.Points, 1, false));
    }
}
