using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Distribution.Manager;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class DistributionLevelsManagerTests : ShopTestBase
{
    [Fact]
    public async Task Create_on_the_site_then_update_status_and_default()
    {
        var m = Get<DistributionLevelsManager>();

        var l = await m.CreateAsync(SiteCode, "L1", "s", false, "ico", "#fff", "img", "{}", 1, Status.Enable);
        Assert.Equal((Site.Id, SiteCode, "L1", false, Status.Enable), (l.SiteId, l.SiteCode, l.Name, l.IsDefault, l.Status));

        await m.UpdateAsync(l, "L2", "s2", true, "ico2", "#000", "img2", "{\"a\":1}", 2, Status.Disable);
        Assert.Equal(("L2", "s2", true, "ico2", "#000", "img2", "{\"a\":1}", 2, Status.Disable),
            (l.Name, l.Synopsis, l.IsDefault, l.ICO, l.CardBackGroundColor, l.CardBackGroundImage, l.Config, l.Sort, l.Status));

        await m.UpdateStatusAsync(l, Status.Enable);
        await m.UpdateIsDefaultAsync(l, false);
        Assert.Equal((Status.Enable, false), (l.Status, l.IsDefault));
    }

    [Fact]
    public async Task Create_on_an_unknown_site_throws()
    {
        await Assert.ThrowsAsync<Exception>(() => Get<DistributionLevelsManager>().CreateAsync("nope", "L1", "s", false, "", "", "", "", 1, Status.Enable));
    }
}
