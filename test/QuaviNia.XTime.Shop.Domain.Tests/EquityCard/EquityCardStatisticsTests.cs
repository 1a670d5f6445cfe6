/*
 * Checks the three equity card statistics managers. Each one resolves a site code to the stored
 * site before it builds its record, and each refuses an unknown code with a BusinessException. The
 * record and user info tests create an object and inspect it in memory. The calculation log test
 * also checks that a creation time is set and that an undefined status is refused.
 */
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Marketing;
using QuaviNia.XTime.Shop.Marketing.Manager;
using Volo.Abp;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class EquityCardRecordStatisticsInfoManagerTests : ShopTestBase
{
    [Fact]
    public async Task Creates_info_of_the_site_found_by_trimmed_code()
    {
        var m = Get<EquityCardRecordStatisticsInfoManager>();

        // The site code is padded with spaces. The assertions below expect it trimmed, both for
        // the site lookup and for the stored SiteCode.
        var info = await m.CreateAsync($" {SiteCode} ", Guid.NewGuid(), Guid.NewGuid(), null, null, 1, 2m, 3m, 4m);

        Assert.Equal(Site.Id, info.SiteId);
        Assert.Equal(SiteCode, info.SiteCode);
        Assert.Equal(2m, info.Commission);
        await Assert.ThrowsAsync<BusinessException>(() => m.CreateAsync("nope", Guid.NewGuid(), Guid.NewGuid(), null, null, 1, 0m, 0m, 0m));
    }
}

public class EquityCardUserStatisticsInfoManagerTests : ShopTestBase
{
    [Fact]
    public async Task Creates_info_and_overwrites_the_invited_totals()
    {
        var m = Get<EquityCardUserStatisticsInfoManager>();
        var info = await m.CreateAsync(SiteCode, Guid.NewGuid(), Guid.NewGuid(), 1, 1m, 1m, 1m, 1m, 1m);

        // The totals are overwritten, not added. Every field started at 1, and afterwards 5 is the
        // invited count and 6m the income.
        await m.UpdateInvitedInfoAsync(info, 5, 2m, 3m, 4m, 5m, 6m);

        Assert.Equal(Site.Id, info.SiteId);
        Assert.Equal(5, info.TotalInvitedCount);
        Assert.Equal(3m, info.TotalIndirectInvitedCommission);
        Assert.Equal(6m, info.TotalIncome);
        await Assert.ThrowsAsync<BusinessException>(() => m.CreateAsync("nope", Guid.NewGuid(), Guid.NewGuid(), 0, 0m, 0m, 0m, 0m, 0m));
    }
}

public class EquityCardDistributionCalLogManagerTests : ShopTestBase
{
    private Task<EquityCardDistributionCalLog> New(string site, TotalOrderCallbackStatus s) =>
        Get<EquityCardDistributionCalLogManager>().CreateAsync(site, "m1", Guid.NewGuid(), "NO1", Guid.NewGuid(), Guid.NewGuid(), Guid.Empty, s, "ok");

    [Fact]
    public async Task Creates_a_log_of_the_site_with_its_status()
    {
        var log = await New(SiteCode, TotalOrderCallbackStatus.Success);

        Assert.Equal(Site.Id, log.SiteId);
        Assert.Equal(TotalOrderCallbackStatus.Success, log.CalStatus);
        Assert.NotEqual(default, log.CreateTime);
    }

    [Fact]
    public async Task Refuses_unknown_site_and_undefined_status()
    {
        await Assert.ThrowsAsync<BusinessException>(() => New("nope", TotalOrderCallbackStatus.Success));
        // 99 lies outside the enum, so the status check throws ArgumentException. An unknown site
        // throws BusinessException instead.
        await Assert.ThrowsAsync<ArgumentException>(() => New(SiteCode, (TotalOrderCallbackStatus)99));
    }
}
