/*
 * Tests the supplier, logistics, coupon, coupon-goods, consultant and consultant-user managers.
 * The supplier, logistics and consultant managers enforce a unique code or mobile against stored
 * rows, so the first row is inserted through its repository before the duplicate attempt. The
 * logistics manager refuses with ArgumentException, while the supplier, coupon and consultant
 * checks expect exactly the plain Exception type. Consultant setters ignore an empty nickname or a
 * null name instead of clearing the value.
 */
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Consultant.Interface;
using QuaviNia.XTime.Shop.Consultant.Manager;
using QuaviNia.XTime.Shop.Coupon.Manager;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Logistics;
using QuaviNia.XTime.Shop.Logistics.Manager;
using QuaviNia.XTime.Shop.Supplier;
using QuaviNia.XTime.Shop.Supplier.Manager;
using QuaviNia.XTime.Site.Site;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class MerchantsManagersTests : ShopTestBase
{
    /// <summary>
    /// Only the code and site vary between calls. This lets a later test show that the code rule is
    /// per site.
    /// </summary>
    private Task<XTime.Shop.Supplier.Supplier> NewSupplier(string code, string site = SiteCode) =>
        Get<SupplierManager>().CreateAsync(site, "acme", "", code, 1, 2, 3, "road", "li", "138", "a@b.c", 0, Status.Enable, SupplierType.Enterprise);

    [Fact]
    public async Task SupplierManager_creates_updates_and_sets_the_code()
    {
        var m = Get<SupplierManager>();
        var s = await Get<ISupplierRepository>().InsertAsync(await NewSupplier("S1"));
        Assert.Equal((Site.Id, SiteCode, "S1"), (s.SiteId, s.SiteCode, s.Code));

        await m.UpdateAsync(s, "acme2", "x", "S1", 4, 5, 6, "street", "wang", "139", "c@d.e", 2, Status.Disable, SupplierType.Individual);
        // Update replaces the name, region ids, status and supplier type. Passing the unchanged
        // code "S1" does not collide with the row itself.
        Assert.Equal(("acme2", "S1", 4, Status.Disable, SupplierType.Individual), (s.Name, s.Code, s.ProvinceId, s.Status, s.SupplierType));

        await m.SetCode(s, "S2", SiteCode);
        Assert.Equal("S2", s.Code);
    }

    [Fact]
    public async Task SupplierManager_refuses_unknown_site_and_a_code_used_in_the_same_site()
    {
        await Assert.ThrowsAsync<Exception>(() => NewSupplier("S1", "nope"));
        await Get<ISupplierRepository>().InsertAsync(await NewSupplier("S1"));
        // A padded " S1 " collides with the stored "S1", and the message contains "code".
        var e = await Assert.ThrowsAsync<Exception>(() => NewSupplier(" S1 "));
        Assert.Contains("code", e.Message);

        await Get<ISitesRepository>().InsertAsync(new Sites(Guid.NewGuid(), "site-2"));
        // Under a second site, the same code is accepted.
        Assert.Equal("S1", (await NewSupplier("S1", "site-2")).Code);
    }

    [Fact]
    public async Task LogisticsManager_creates_sets_the_code_and_updates()
    {
        var m = Get<LogisticsManager>();
        var l = await Get<ILogisticsRepository>().InsertAsync(await m.CreateAsync("SF", "sf", "fast", SiteCode, 1));
        Assert.Equal((Site.Id, SiteCode, "sf"), (l.SiteId, l.SiteCode, l.Code));

        // The update reuses "sf2", which is already this row's code, and is not refused.
        await m.SetCode(l, "sf2");
        await m.UpdateAsync(l, "SF Express", "sf2", "faster", 2);
        Assert.Equal(("SF Express", "sf2", "faster", 2), (l.Name, l.Code, l.Snopisys, l.Sort));
    }

    [Fact]
    public async Task LogisticsManager_refuses_unknown_site_and_a_used_code()
    {
        var m = Get<LogisticsManager>();
        // An unknown site is refused with ArgumentException rather than the plain Exception.
        await Assert.ThrowsAsync<ArgumentException>(() => m.CreateAsync("SF", "sf", "", "nope", 0));
        var sf = await Get<ILogisticsRepository>().InsertAsync(await m.CreateAsync("SF", "sf", "", SiteCode, 0));
        // Once the first "sf" is stored, a second one in the same site is refused.
        await Assert.ThrowsAsync<ArgumentException>(() => m.CreateAsync("SF", "sf", "", SiteCode, 0));

        var ems = await Get<ILogisticsRepository>().InsertAsync(await m.CreateAsync("EMS", "ems", "", SiteCode, 0));
        // Renaming EMS to the stored "sf" code throws, and the name and code stay unchanged, so
        // the check runs before any field is assigned.
        await Assert.ThrowsAsync<ArgumentException>(() => m.UpdateAsync(ems, "EMS2", "sf", "", 0));
        Assert.Equal(("EMS", "ems"), (ems.Name, ems.Code));
    }

    [Fact]
    public async Task CouponsManager_creates_updates_status_and_takes_one_from_the_remainder()
    {
        var m = Get<CouponsManager>();
        var start = new DateTime(2025, 1, 1);
        var c = await m.CreateAsync(SiteCode, "c10", "", ShopCouponsType.Cash, 10m, 100m, start, start.AddDays(30), ValidityType.FixedDay,
            7, start.AddDays(60), ShopGoodsCouponsType.全场, 100, 10, "", "", Status.Enable);
        // The validity type and count, release count and remainder count are stored as passed.
        Assert.Equal((Site.Id, SiteCode, ValidityType.FixedDay, 7, 100, 10), (c.SiteId, c.SiteCode, c.ValidityType, c.ValidityCount, c.ReleaseCount, c.RemainderCount));

        await m.UpdateAsync(c, "c20", "", ShopCouponsType.Discount, 0.8m, null, start, start.AddDays(10), ValidityType.FixedRange,
            0, start.AddDays(20), ShopGoodsCouponsType.限定商品, 50, 5, "u1;u2", "", Status.Enable);
        // On update, the condition can be set to null, here for a discount coupon.
        Assert.Equal(("c20", ShopCouponsType.Discount, (decimal?)null, 50, 5), (c.Name, c.CouponsType, c.CouponsCondition, c.ReleaseCount, c.RemainderCount));

        await m.UpdateStatus(c, Status.Disable);
        // The remainder drops by one, from 5 to 4, even though the coupon is now disabled.
        await m.UpdateRemainderCount(c);
        Assert.Equal((Status.Disable, 4), (c.Status, c.RemainderCount));

        // An unknown site is refused with the plain Exception type.
        await Assert.ThrowsAsync<Exception>(() => m.CreateAsync("nope", "c", "", ShopCouponsType.Cash, 1m, null, start, start, ValidityType.FixedDay,
            1, start, ShopGoodsCouponsType.全场, 1, 1, "", "", Status.Enable));
    }

    [Fact]
    public async Task CouponsGoodsManager_links_a_sku_to_a_coupon_in_the_stored_site()
    {
        var m = Get<CouponsGoodsManager>();
        var (coupon, goods, sku) = (Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid());
        var l = await m.CreateAsync(SiteCode, coupon, goods, "tea", sku, "cup");
        // The link stores the site id resolved from the code together with the code itself.
        Assert.Equal((Site.Id, SiteCode, coupon, goods, sku, "cup"), (l.SiteId, l.SiteCode, l.CouponsId, l.GoodsId, l.SkuId, l.SkuName));
        await Assert.ThrowsAsync<Exception>(() => m.CreateAsync("nope", coupon, goods, "tea", sku, "cup"));
    }

    [Fact]
    public async Task ConsultantManager_creates_and_sets_status_nickname_and_name()
    {
        var m = Get<ConsultantManager>();
        var c = await m.CreateAsync(SiteCode, "nick", "Li", "138", "u1", Status.Enable);
        Assert.Equal((Site.Id, SiteCode, "138", Status.Enable), (c.SiteId, c.SiteCode, c.ConsultantMobile, c.Status));

        await m.SetStatus(c, Status.Disable);
        await m.SetWeChatWorkNickName(c, "nick2");
        await m.SetConsultantName(c, "Wang");
        Assert.Equal((Status.Disable, "nick2", "Wang"), (c.Status, c.WeChatWorkNickName, c.ConsultantName));

        // An empty nickname and a null name are ignored, so "nick2" and "Wang" remain. The null!
        // only silences the nullable warning.
        await m.SetWeChatWorkNickName(c, "");
        await m.SetConsultantName(c, null!);
        Assert.Equal(("nick2", "Wang"), (c.WeChatWorkNickName, c.ConsultantName));
    }

    [Fact]
    public async Task ConsultantManager_refuses_unknown_site_undefined_status_and_a_used_mobile()
    {
        var m = Get<ConsultantManager>();
        await Assert.ThrowsAsync<Exception>(() => m.CreateAsync("nope", "n", "Li", "138", "u", Status.Enable));
        // An undefined Status value 99 is refused at creation.
        await Assert.ThrowsAsync<Exception>(() => m.CreateAsync(SiteCode, "n", "Li", "138", "u", (Status)99));

        var c = await Get<IConsultantRepository>().InsertAsync(await m.CreateAsync(SiteCode, "n", "Li", "138", "u", Status.Enable));
        // SetStatus also refuses 99, and the status stays Enable.
        await Assert.ThrowsAsync<Exception>(() => m.SetStatus(c, (Status)99));
        Assert.Equal(Status.Enable, c.Status);
        // A padded mobile collides with the stored "138", and the message contains
        // "consultantMobile".
        var e = await Assert.ThrowsAsync<Exception>(() => m.CreateAsync(SiteCode, "n", "Wang", " 138 ", "u", Status.Enable));
        Assert.Contains("consultantMobile", e.Message);
    }

    [Fact]
    public async Task ConsultantUserManager_links_a_user_to_a_consultant()
    {
        var (consultant, user) = (Guid.NewGuid(), Guid.NewGuid());
        // This manager takes the site id and code directly instead of resolving a code, and it
        // still assigns a non-empty id.
        var l = await Get<ConsultantUserManager>().CreateAsync(Site.Id, SiteCode, consultant, user);
        Assert.Equal((Site.Id, SiteCode, consultant, user), (l.SiteId, l.SiteCode, l.ConsultantId, l.UserId));
        Assert.NotEqual(Guid.Empty, l.Id);
    }
}
