/*
 * Tests the invoice title manager for a single user per test instance. New only builds a title
 * through the manager; Stored also inserts it, so later calls in the test can see it. Personal
 * titles blank the company fields, and company titles need a taxpayer number. Duplicate and
 * default rules compare titles only within the same title type and tax invoice type.
 */
using QuaviNia.XTime.Common.Enum.Invoice;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Shop.User;
using QuaviNia.XTime.Shop.User.Manager;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class UserInvoiceTitlesManagerTests : ShopTestBase
{
    /// <summary>
    /// Every title built in one test belongs to this user, which is what lets titles clash.
    /// </summary>
    private readonly Guid _user = Guid.NewGuid();

    private Task<UserInvoiceTitles> New(string title, string taxNo, bool isDefault = false,
        InvoiceTitleType type = InvoiceTitleType.Company, TaxInvoiceType tax = TaxInvoiceType.Ordinary, string site = SiteCode) =>
        Get<UserInvoiceTitlesManager>().CreateAsync(site, _user, tax, type, title, taxNo, "bank", "acc", "addr", "tel", isDefault);

    private async Task<UserInvoiceTitles> Stored(string title, string taxNo, bool isDefault = false,
        InvoiceTitleType type = InvoiceTitleType.Company, TaxInvoiceType tax = TaxInvoiceType.Ordinary) =>
        await Get<IUserInvoiceTitlesRepository>().InsertAsync(await New(title, taxNo, isDefault, type, tax));

    [Fact]
    public async Task Company_title_is_created_then_updated_to_personal_which_wipes_company_fields()
    {
        var t = await Stored("Acme", "T1", true);
        Assert.Equal((Site.Id, SiteCode, "Acme", "T1", "bank", true), (t.SiteId, t.SiteCode, t.Title, t.TaxpayerNo, t.OpeningBank, t.IsDefault));

        await Get<UserInvoiceTitlesManager>().UpdateAsync(t, InvoiceTitleType.Personal, "Li", "T9", "b", "a", "c", "m", false);
        // Switching to Personal keeps the new title but clears TaxpayerNo, OpeningBank and
        // CompanyMoblie, even though values were passed for them.
        Assert.Equal((InvoiceTitleType.Personal, "Li", "", "", "", false), (t.InvoiceTitleType, t.Title, t.TaxpayerNo, t.OpeningBank, t.CompanyMoblie, t.IsDefault));
    }

    [Fact]
    public async Task Personal_title_drops_company_fields_and_company_title_needs_a_known_site_and_taxpayer_no()
    {
        var p = await New("Li", "T1", type: InvoiceTitleType.Personal);
        Assert.Equal(("", "", ""), (p.TaxpayerNo, p.OpeningBank, p.CompanyAddress));

        var site = await Assert.ThrowsAsync<DataNotExistsErrorException>(() => New("Acme", "T1", site: "nope"));
        // Both calls use an unknown site, yet the empty taxpayer number is the one reported, so
        // the taxpayer check runs before the site lookup.
        var taxNo = await Assert.ThrowsAsync<DataNotExistsErrorException>(() => New("Acme", "", site: "nope"));
        Assert.Equal(("site", "taxpayerNo"), (site.Data["name"] as string, taxNo.Data["name"] as string));
    }

    [Fact]
    public async Task Duplicate_title_or_taxpayer_no_is_refused_within_the_same_user_and_types_only()
    {
        await Stored("Acme", "T1");
        await Stored("Li", "", type: InvoiceTitleType.Personal);

        await Assert.ThrowsAsync<DataAlreadyExistsErrorException>(() => New("Acme", "T2"));
        await Assert.ThrowsAsync<DataAlreadyExistsErrorException>(() => New("Beta", "T1"));
        // Personal titles clash on the title alone, since their taxpayer numbers are blanked.
        await Assert.ThrowsAsync<DataAlreadyExistsErrorException>(() => New("Li", "", type: InvoiceTitleType.Personal));

        // The same title and number pass once the tax invoice type differs. The personal Acme
        // passes because the stored Acme is a company title.
        Assert.Equal("Acme", (await New("Acme", "T1", tax: TaxInvoiceType.Special)).Title);
        Assert.Equal("Acme", (await New("Acme", "", type: InvoiceTitleType.Personal)).Title);
        Assert.Equal("", (await New("Zed", "", type: InvoiceTitleType.Personal)).TaxpayerNo);
    }

    [Fact]
    public async Task Update_keeps_its_own_title_but_refuses_another_stored_title_and_a_missing_taxpayer_no()
    {
        var m = Get<UserInvoiceTitlesManager>();
        await Stored("Acme", "T1");
        var t = await Stored("Beta", "T2");

        // Re-saving its own title and number is not a duplicate, so the check leaves out the
        // entity being updated.
        await m.UpdateAsync(t, InvoiceTitleType.Company, "Beta", "T2", "b2", "a2", "c2", "m2", false);
        Assert.Equal(("Beta", "b2", "m2"), (t.Title, t.OpeningBank, t.CompanyMoblie));

        await Assert.ThrowsAsync<DataAlreadyExistsErrorException>(() => m.UpdateAsync(t, InvoiceTitleType.Company, "Acme", "T3", "", "", "", "", false));
        await Assert.ThrowsAsync<DataAlreadyExistsErrorException>(() => m.UpdateAsync(t, InvoiceTitleType.Company, "Beta", "T1", "", "", "", "", false));
        // A company title with an empty taxpayer number is reported as missing data, not as
        // invalid input.
        await Assert.ThrowsAsync<DataNotExistsErrorException>(() => m.UpdateAsync(t, InvoiceTitleType.Company, "Beta", "", "", "", "", "", false));
    }

    [Fact]
    public async Task A_new_default_clears_the_default_of_the_same_types_only()
    {
        var old = await Stored("Acme", "T1", true);
        var special = await Stored("Acme", "T1", true, tax: TaxInvoiceType.Special);
        var personal = await Stored("Li", "", true, InvoiceTitleType.Personal);

        // Only old, the ordinary company default, is cleared; the special and personal defaults
        // each differ in one type and stay set.
        var t = await New("Beta", "T2", true);

        Assert.True(t.IsDefault);
        Assert.False(old.IsDefault);
        Assert.True(special.IsDefault);
        Assert.True(personal.IsDefault);
    }
}
