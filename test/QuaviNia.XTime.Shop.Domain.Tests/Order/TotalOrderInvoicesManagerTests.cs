using QuaviNia.XTime.Common.Enum.Invoice;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Shop.Order;
using QuaviNia.XTime.Shop.Order.Manager;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class TotalOrderInvoicesManagerTests : ShopTestBase
{
    private TotalOrderInvoicesManager M => Get<TotalOrderInvoicesManager>();

    private Task<TotalOrderInvoices> Invoice(InvoiceTitleType type, string taxNo = "TX1", string site = SiteCode, string channel = ChannelCode) =>
        M.CreateAsync(site, channel, Guid.NewGuid(), "T1", 100m, 90m, InvoiceStatus.NotInvoiced, InvoiceType.电子发票, TaxInvoiceType.Ordinary, type,
            "Acme", taxNo, "Bank", "6222", "1 Road", "0571", "r", "a@b.c", Guid.NewGuid(), "Li");

    private static object Company(TotalOrderInvoices i) => (i.TaxpayerNo, i.OpeningBank, i.BankAccount, i.CompanyAddress, i.CompanyMoblie);

    [Fact]
    public async Task Create_keeps_a_company_invoice_on_the_stored_site_and_UpdateInvoiceStatus_changes_it()
    {
        var i = await Invoice(InvoiceTitleType.Company);

        Assert.Equal((Site.Id, SiteCode, Channel.Id, ChannelCode), (i.SiteId, i.SiteCode, i.ChannelId, i.ChannelCode));
        Assert.Equal(("T1", 100m, 90m, InvoiceStatus.NotInvoiced, "Acme", DateTime.MinValue), (i.TotalNo, i.TotalPayMoney, i.InvoiceAmount, i.InvoiceStatus, i.Title, i.InvoiceTime));
        Assert.Equal(("TX1", "Bank", "6222", "1 Road", "0571"), Company(i));

        await M.UpdateInvoiceStatus(i, InvoiceStatus.Invoiced);
        Assert.Equal(InvoiceStatus.Invoiced, i.InvoiceStatus);
    }

    [Fact]
    public async Task A_person_title_clears_the_company_fields_and_an_undefined_title_keeps_them()
    {
        var blank = ("", "", "", "", "");
        Assert.Equal(blank, Company(await Invoice(InvoiceTitleType.Person)));

        var i = await Invoice(InvoiceTitleType.Company);
        await M.UpdateAsync(i, InvoiceTitleType.Person, "Li", "TX2", "B", "1", "A", "M", "r2", "e");
        Assert.Equal((InvoiceTitleType.Person, "Li", "r2", "e"), (i.InvoiceTitleType, i.Title, i.Remark, i.Email));
        Assert.Equal(blank, Company(i));

        await M.UpdateAsync(i, (InvoiceTitleType)99, "X", "", "B", "1", "A", "M", "", "");
        Assert.Equal(("", "B", "1", "A", "M"), Company(i));
    }

    [Fact]
    public async Task A_company_without_taxpayer_number_and_an_unknown_site_or_channel_are_refused()
    {
        async Task Refused(string name, Func<Task> call) => Assert.Equal(name, (await Assert.ThrowsAsync<DataNotExistsErrorException>(call)).Data["name"]);

        await Refused("taxpayerNo", () => Invoice(InvoiceTitleType.Company, ""));
        await Refused("site", () => Invoice(InvoiceTitleType.Person, site: "none"));
        await Refused("channel", () => Invoice(InvoiceTitleType.Person, channel: "none"));

        var i = await Invoice(InvoiceTitleType.Company);
        await Refused("taxpayerNo", () => M.UpdateAsync(i, InvoiceTitleType.Company, "New", null, "", "", "", "", "", ""));
        Assert.Equal(("Acme", "TX1"), (i.Title, i.TaxpayerNo));
    }
}
