/*
 * Tests the equity card managers: cards, card records, equities, card-to-equity links and
 * exchanges. Each manager looks up the site by code, and where needed the card, user or inviter
 * level, then returns a new entity. The test stores that entity through its repository when a
 * later check depends on it. Uniqueness rules compare against stored rows, so each test inserts
 * the conflicting entity first. Refusals are checked by exception type, and then the entity is
 * checked to be unchanged.
 */
using QuaviNia.XTime.Common.Enum;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Shop.Marketing;
using QuaviNia.XTime.Shop.Marketing.Interface;
using QuaviNia.XTime.Shop.Marketing.Manager;
using QuaviNia.XTime.Shop.User;
using QuaviNia.XTime.Site.Site;
using Volo.Abp;
using Xunit;

namespace QuaviNia.Shop.Tests;

public abstract class CardTestBase : ShopTestBase
{
    /// <summary>
    /// Returns an unsaved card. Duplicate-code checks only see cards that went through StoreCard.
    /// </summary>
    protected Task<EquityCards> NewCard(string code, string site = SiteCode, BackGroundType bg = BackGroundType.Color) =>
        Get<EquityCardsManager>().CreateAsync(site, "Gold", code, "", "#fff", "img", bg, ValidityType.FixedDay, TimeUnit.Day, 30,
            default, default, "", "{}", true, "", Status.Enable, 10, EquityCardGetType.Payment, 99m, 5, 50m, 7, 1, "", false, 0, "");

    protected async Task<EquityCards> StoreCard(string code) =>
        await Get<IEquityCardsRepository>().InsertAsync(await NewCard(code));
}

public class EquityCardsManagerTests : CardTestBase
{
    [Fact]
    public async Task Creates_a_card_of_the_site_and_sets_its_code()
    {
        var card = await StoreCard("C1");

        Assert.Equal(Site.Id, card.SiteId);
        Assert.Equal(99m, card.Price);
        // TotalPayCount starts at 0 on a new card.
        Assert.Equal(0, card.TotalPayCount);
        // With a Color background the card's BackGroundImage comes out empty.
        Assert.Equal("", card.BackGroundImage);
        await Get<EquityCardsManager>().SetCode(card, "C2");
        Assert.Equal("C2", card.Code);
    }

    [Fact]
    public async Task Refuses_unknown_site_duplicate_code_and_undefined_background_but_keeps_its_own_code()
    {
        var m = Get<EquityCardsManager>();
        var card = await StoreCard("C1");
        await StoreCard("C2");
        // A second site is stored so that the same code can be tried in another site below.
        await Get<ISitesRepository>().InsertAsync(new Sites(Guid.NewGuid(), "site-2"));

        // Assert.ThrowsAsync<Exception> matches only the exact Exception type. These checks
        // therefore also pin that the manager throws a plain Exception carrying this message.
        Assert.Equal("SiteCode不存在", (await Assert.ThrowsAsync<Exception>(() => NewCard("C3", "nope"))).Message);
        Assert.Equal("Code已经存在", (await Assert.ThrowsAsync<Exception>(() => NewCard("C1"))).Message);
        // Code uniqueness is per site. C1 already exists in the default site, yet the same code is
        // accepted in site-2.
        Assert.Equal("site-2", (await NewCard("C1", "site-2")).SiteCode);
        await Assert.ThrowsAsync<ArgumentException>(() => NewCard("C3", bg: (BackGroundType)99));
        // Moving to another card's code is refused. Re-setting the card's own code passes, so the
        // duplicate check leaves out the card itself.
        await Assert.ThrowsAsync<BusinessException>(() => m.SetCode(card, "C2"));
        await m.SetCode(card, "C1");
        Assert.Equal("C1", card.Code);
    }
}

public class EquityCardRecordsManagerTests : CardTestBase
{
    [Fact]
    public async Task Creates_a_record_of_a_stored_card_and_changes_its_validity()
    {
        var card = await StoreCard("C1");
        var t = DateTime.Today;

        // The record takes its EquityCardName from the stored card, which is why the card must be
        // stored first.
        var r = await Get<EquityCardRecordsManager>().CreateAsync(SiteCode, Guid.NewGuid(), "Ann", card.Id, t, t.AddDays(30), "{}", "", "NO1", "");
        await Get<EquityCardRecordsManager>().UpdateValidaTime(r, t.AddDays(1), t.AddDays(2));

        Assert.Equal(Site.Id, r.SiteId);
        Assert.Equal("Gold", r.EquityCardName);
        Assert.Equal(t.AddDays(1), r.ValidityStartTime);
        Assert.Equal(t.AddDays(2), r.ValidityEndTime);
    }

    [Fact]
    public async Task Refuses_unknown_site_missing_card_and_a_window_not_forward()
    {
        var m = Get<EquityCardRecordsManager>();
        var card = await StoreCard("C1");
        var t = DateTime.Today;
        var r = await m.CreateAsync(SiteCode, Guid.NewGuid(), "Ann", card.Id, t, t.AddDays(1), "", "", "NO1", "");

        await Assert.ThrowsAsync<BusinessException>(() => m.CreateAsync("nope", Guid.NewGuid(), "Ann", card.Id, t, t.AddDays(1), "", "", "NO1", ""));
        // An unknown card id is refused with the same exception type as an unknown site.
        await Assert.ThrowsAsync<BusinessException>(() => m.CreateAsync(SiteCode, Guid.NewGuid(), "Ann", Guid.NewGuid(), t, t.AddDays(1), "", "", "NO1", ""));
        // A window whose start equals its end is refused with ArgumentException, and the earlier
        // end date stays in place.
        await Assert.ThrowsAsync<ArgumentException>(() => m.UpdateValidaTime(r, t, t));
        Assert.Equal(t.AddDays(1), r.ValidityEndTime);
    }
}

public class EquityManagerTests : ShopTestBase
{
    private Task<Equity> New(string code, string site = SiteCode) =>
        Get<EquityManager>().CreateAsync(site, "Gift", code, "", "", "", "{}");

    [Fact]
    public async Task Creates_an_equity_and_updates_it_keeping_its_code()
    {
        var e = await New("E1");
        await Get<IEquityRepository>().InsertAsync(e);

        // Passing the equity's own code again is accepted. Only a code held by another equity is
        // refused.
        await Get<EquityManager>().UpdateAsync(e, "Gift 2", "E1", "s", "i", "t", "{}");

        Assert.Equal(Site.Id, e.SiteId);
        Assert.Equal("Gift 2", e.Name);
        Assert.Equal("t", e.Thumb);
    }

    [Fact]
    public async Task Refuses_unknown_site_and_a_code_held_by_another_equity()
    {
        var repo = Get<IEquityRepository>();
        await repo.InsertAsync(await New("E1"));
        var e = await repo.InsertAsync(await New("E2"));

        await Assert.ThrowsAsync<Exception>(() => New("E3", "nope"));
        await Assert.ThrowsAsync<Exception>(() => New("E1"));
        // The refusal comes before any field is assigned, so both Code and Name keep their stored
        // values.
        await Assert.ThrowsAsync<Exception>(() => Get<EquityManager>().UpdateAsync(e, "X", "E1", "", "", "", ""));
        Assert.Equal("E2", e.Code);
        Assert.Equal("Gift", e.Name);
    }
}

public class EquityCardEquityManagerTests : ShopTestBase
{
    [Fact]
    public void Links_a_card_to_each_equity_in_order()
    {
        var card = Guid.NewGuid();
        var ids = new List<Guid> { Guid.NewGuid(), Guid.NewGuid() };

        // CreateAsync is used without await here. It returns the link list directly, one link per
        // id, in the given order.
        var links = Get<EquityCardEquityManager>().CreateAsync(card, ids);

        Assert.Equal(ids, links.Select(x => x.EquityId));
        Assert.All(links, x => Assert.Equal(card, x.EquityCardId));
    }
}

public class EquityCardExchangeManagerTests : CardTestBase
{
    /// <summary>
    /// Stores a user to act as inviter. When level is true it also stores a distribution user level
    /// for that user, which the exchange manager requires.
    /// </summary>
    private async Task<Users> Inviter(bool level = true)
    {
        var u = await Get<IUsersRepository>().InsertAsync(new Users { Name = "Bob", PhoneNumber = "13800000000" });
        if (level)
        {
            await Get<IEquityCardDistributionUserLevelsRepository>().InsertAsync(
                new EquityCardDistributionUserLevels(Site.Id, SiteCode, u.Id, Guid.NewGuid(), DateTime.Now));
        }
        return u;
    }

    private Task<EquityCardExchange> New(string mobile, Guid card, Guid? inviter,
        EquityCardExchangeStatus s = EquityCardExchangeStatus.NotExchanged, string site = SiteCode) =>
        Get<EquityCardExchangeManager>().CreateAsync(site, mobile, "Ann", null, card, inviter, s, null, 0m, null);

    [Fact]
    public async Task Creates_an_exchange_for_a_card_and_inviter_then_changes_it()
    {
        var m = Get<EquityCardExchangeManager>();
        var card = await StoreCard("C1");
        var inv = await Inviter();
        var user = await Get<IUsersRepository>().InsertAsync(new Users { Name = "Ann", PhoneNumber = "13900000000" });
        var rec = Guid.NewGuid();

        // The exchange copies the card name from the stored card and the inviter's name from the
        // stored user.
        var x = await New("13900000000", card.Id, inv.Id);
        await Get<IEquityCardExchangeRepository>().InsertAsync(x);
        // Setting the mobile the exchange already holds passes, so the uniqueness check leaves out
        // the exchange itself.
        await m.SetMobile(x, "13900000000");
        await m.SetMobile(x, "13900000001");
        await m.SetStatus(x, EquityCardExchangeStatus.Exchanged);
        await m.SetUserInfo(x, user.Id);
        await m.SetExchangeInfo(x, "Ann B", DateTime.Today, 9.5m);
        await m.SetRecordId(x, rec);

        Assert.Equal(Site.Id, x.SiteId);
        Assert.Equal("Gold", x.EquityCardName);
        Assert.Equal("Bob", x.InviterName);
        Assert.Equal("13900000001", x.Mobile);
        Assert.Equal(EquityCardExchangeStatus.Exchanged, x.Status);
        Assert.Equal(user.Id, x.UserId);
        Assert.Equal(9.5m, x.PayAmount);
        Assert.Equal(rec, x.RecordId);
    }

    [Fact]
    public async Task Refuses_a_second_exchange_a_mobile_in_use_and_missing_references()
    {
        var m = Get<EquityCardExchangeManager>();
        var card = await StoreCard("C1");
        var inv = await Inviter();
        var repo = Get<IEquityCardExchangeRepository>();
        await repo.InsertAsync(await New("13900000000", card.Id, inv.Id));
        var x = await repo.InsertAsync(await New("13900000001", card.Id, inv.Id));

        // A new exchange whose mobile is already used by a stored exchange is refused as existing
        // data.
        await Assert.ThrowsAsync<DataAlreadyExistsErrorException>(() => New("13900000000", card.Id, inv.Id));
        await Assert.ThrowsAsync<DataAlreadyExistsErrorException>(() => m.SetMobile(x, "13900000000"));
        await Assert.ThrowsAsync<DataNotExistsErrorException>(() => New("13900000002", card.Id, inv.Id, site: "nope"));
        await Assert.ThrowsAsync<DataNotExistsErrorException>(() => New("13900000002", Guid.NewGuid(), inv.Id));
        await Assert.ThrowsAsync<DataNotExistsErrorException>(() => m.SetUserInfo(x, Guid.NewGuid()));
        // The refused SetMobile left the mobile as it was.
        Assert.Equal("13900000001", x.Mobile);
    }

    [Fact]
    public async Task Refuses_an_inviter_without_level_and_an_undefined_status()
    {
        var card = await StoreCard("C1");
        var bare = await Inviter(level: false);
        var inv = await Inviter();

        var e = await Assert.ThrowsAsync<DataNotExistsErrorException>(() => New("13900000000", card.Id, bare.Id));
        // Data["name"] tells which lookup failed. Here it is the inviter's level, not the user.
        Assert.Equal("level", e.Data["name"]);
        // This inviter has a level, so the only fault left is status 99, which lies outside the
        // enum.
        await Assert.ThrowsAsync<ArgumentException>(() => New("13900000000", card.Id, inv.Id, (EquityCardExchangeStatus)99));
    }
}
