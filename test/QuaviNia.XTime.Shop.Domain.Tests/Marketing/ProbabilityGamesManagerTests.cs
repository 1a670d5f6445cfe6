/*
 * Tests the probability game, prize and record managers. Each test creates through its manager
 * with the base site code, checks fields on the returned instance, and then applies that manager's
 * update methods to the same instance. The last test sends an unknown site code to each of the
 * three creation methods, and each one throws.
 */
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Marketing;
using QuaviNia.XTime.Shop.Marketing.Manager;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class ProbabilityGamesManagerTests : ShopTestBase
{
    private static readonly DateTime Start = new(2024, 5, 1);

    /// <summary>
    /// Only the site code varies, so the last test can pass an unknown code while every other field
    /// stays fixed.
    /// </summary>
    private Task<ProbabilityGames> Create(string site = SiteCode) =>
        Get<ProbabilityGamesManager>().CreateAsync(site, "Wheel", "w1", ProbabilityGameType.抽奖, 10, "desc", "syn", Start, Start.AddDays(7),
            ProbabilityGamesJoinType.Points, 1, 86400, 3, 50, 5, "{}", 2, 0, "rules", "share", "sd", "t.png", Status.Enable);

    [Fact]
    public async Task Creates_a_game_updates_it_and_sets_status()
    {
        var m = Get<ProbabilityGamesManager>();
        var g = await Create();
        Assert.Equal((Site.Id, "w1", "desc", 50, "t.png"), (g.SiteId, g.Code, g.Description, g.TotalJoinCount, g.ThumbImg));

        await m.UpdateAsync(g, "Claw", "c1", ProbabilityGameType.夹娃娃, 20, "s2", Start, Start.AddDays(1), ProbabilityGamesJoinType.Free,
            2, 3600, 1, "{\"r\":1}", 4, "r2", "sh2", "sd2", "u.png");
        Assert.Equal(("Claw", ProbabilityGameType.夹娃娃, 20, 4, "u.png"), (g.Name, g.Type, g.DeductionPointCount, g.WinCount, g.ThumbImg));
        // Description "desc", total join count 50, total winner count 5, sort 2 and status Enable
        // keep their created values after the update.
        Assert.Equal(("desc", 50, 5, 2, Status.Enable), (g.Description, g.TotalJoinCount, g.TotalWinnerCount, g.Sort, g.Status));

        await m.UpdateStatusAsync(g, Status.Disable);
        Assert.Equal(Status.Disable, g.Status);
    }

    [Fact]
    public async Task Prize_hand_out_moves_one_from_remaining_to_received()
    {
        var m = Get<ProbabilityGamePrizesManager>();
        var gameId = Guid.NewGuid();
        var p = await m.CreateAsync(SiteCode, gameId, "Cup", "c.png", PrizeType.Goods, null, "", 0, 0, 10, 0, 1, 0.5f, 1);
        // The prize keeps the site id resolved from the code, the game id, the type and a count of
        // 10.
        Assert.Equal((Site.Id, gameId, PrizeType.Goods, 10), (p.SiteId, p.GameId, p.Type, p.Count));

        await m.UpdateCountAsync(p);
        // Each call adds one to received and takes one from remaining. That gives (1, 0) and then
        // (2, -1), so remaining can go below zero.
        Assert.Equal((1f, 0f), (p.ReceiveCount, p.RemainingCount));
        await m.UpdateCountAsync(p);
        Assert.Equal((2f, -1f), (p.ReceiveCount, p.RemainingCount));
    }

    [Fact]
    public async Task Record_is_created_and_its_receive_status_set()
    {
        var m = Get<ProbabilityGameRecordsManager>();
        var r = await m.CreateAsync(SiteCode, Guid.NewGuid(), Guid.NewGuid(), "Ann", 10, 0, 0, true, Guid.NewGuid(), "Cup", "",
            null, "", PrizeType.Goods, PrizeReceiveStatus.NotIssued, Start);
        Assert.Equal((Site.Id, true, Start, PrizeReceiveStatus.NotIssued), (r.SiteId, r.IsWin, r.CreateDate, r.Status));

        await m.UpdateReceiveStatusAsync(r, PrizeReceiveStatus.Issued);
        Assert.Equal(PrizeReceiveStatus.Issued, r.Status);
        // Setting the same status a second time succeeds and leaves Issued.
        await m.UpdateReceiveStatusAsync(r, PrizeReceiveStatus.Issued);
        Assert.Equal(PrizeReceiveStatus.Issued, r.Status);
    }

    [Fact]
    public async Task Unknown_site_is_refused_by_each_manager()
    {
        var id = Guid.NewGuid();
        await Assert.ThrowsAsync<Exception>(() => Create("nope"));
        await Assert.ThrowsAsync<Exception>(() => Get<ProbabilityGamePrizesManager>().CreateAsync("nope", id, "n", "", PrizeType.None, null, "", 0, 0, 1, 0, 1, 1, 0));
        await Assert.ThrowsAsync<Exception>(() => Get<ProbabilityGameRecordsManager>().CreateAsync("nope", id, id, "u", 0, 0, 0, false, id, "", "", null, "", PrizeType.None, PrizeReceiveStatus.NotIssued, Start));
    }
}
