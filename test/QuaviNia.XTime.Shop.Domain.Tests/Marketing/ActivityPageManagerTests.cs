/*
 * Tests the activity page manager's create, update, status and copy operations against the base
 * fixture's site and channel. Create only builds a page. Tests that need a page to count toward
 * code uniqueness insert it through the repository first. The uniqueness test shows that codes are
 * compared after trimming and only within one site, and that a refused update leaves the page's
 * code unchanged.
 */
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Marketing;
using QuaviNia.XTime.Shop.Marketing.Manager;
using QuaviNia.XTime.Site.Site;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class ActivityPageManagerTests : ShopTestBase
{
    private Task<ActivityPage> Create(string code, string site = SiteCode, string channel = ChannelCode) =>
        Get<ActivityPageManager>().CreateAsync(site, channel, "Spring", "t.png", "syn", code, "{}", Status.Enable, ActivityPageType.Topic, 3);

    [Fact]
    public async Task Creates_updates_sets_status_and_copies_a_page()
    {
        var m = Get<ActivityPageManager>();
        var page = await Get<IActivityPageRepository>().InsertAsync(await Create("p1"));
        Assert.Equal((Site.Id, Channel.Id, "p1", ActivityPageType.Topic), (page.SiteId, page.ChannelId, page.Code, page.Type));

        await m.UpdateAsync(page, "Summer", "u.png", "s2", "p1", "{\"a\":1}", Status.Disable, ActivityPageType.Normal, 5);
        Assert.Equal(("Summer", "p1", "{\"a\":1}", Status.Disable, 5), (page.Name, page.Code, page.Config, page.Status, page.Sort));

        await m.UpdateStatus(page, Status.Enable);
        Assert.Equal(Status.Enable, page.Status);

        var copy = await m.CopyAsync(page);
        Assert.NotEqual(page.Id, copy.Id);
        Assert.StartsWith("Summer_", copy.Name);
        // The copy's code is the source code, an underscore and exactly fourteen digits, so "p1"
        // becomes "p1_" plus 14 digits. The copy's name only has to start with the source name and
        // an underscore.
        Assert.Matches(@"^p1_\d{14}$", copy.Code);
        Assert.Equal((page.SiteCode, page.ChannelCode, page.Config), (copy.SiteCode, copy.ChannelCode, copy.Config));
    }

    [Fact]
    public async Task Unknown_site_or_channel_is_refused()
    {
        // The two messages differ in punctuation and spacing, so each one is compared exactly.
        // Both are raised as the plain Exception type.
        Assert.Equal("SiteCode不存在！", (await Assert.ThrowsAsync<Exception>(() => Create("p1", site: "nope"))).Message);
        Assert.Equal("ChannelCode 不存在!", (await Assert.ThrowsAsync<Exception>(() => Create("p1", channel: "nope"))).Message);
    }

    [Fact]
    public async Task A_code_is_unique_within_its_site_only()
    {
        var repo = Get<IActivityPageRepository>();
        var first = await repo.InsertAsync(await Create("p1"));
        await repo.InsertAsync(await Create("p2"));

        await Assert.ThrowsAsync<Exception>(() => Create("p1"));
        // Padding is ignored in both directions: " p1 " collides with the stored "p1", and a page
        // created as " p3 " blocks a later "p3".
        await Assert.ThrowsAsync<Exception>(() => Create(" p1 "));
        await repo.InsertAsync(await Create(" p3 "));
        await Assert.ThrowsAsync<Exception>(() => Create("p3"));
        // Renaming the first page to the second page's code throws, and the first page's code
        // stays "p1".
        await Assert.ThrowsAsync<Exception>(() => Get<ActivityPageManager>().UpdateAsync(first, "n", "t", "s", "p2", "{}", Status.Enable, ActivityPageType.Normal, 0));
        Assert.Equal("p1", first.Code);

        // Once a second site exists, "p1" can be created there, which shows that uniqueness is per
        // site.
        await Get<ISitesRepository>().InsertAsync(new Sites(Guid.NewGuid(), "site-2"));
        Assert.Equal("site-2", (await Create("p1", site: "site-2")).SiteCode);
    }
}
