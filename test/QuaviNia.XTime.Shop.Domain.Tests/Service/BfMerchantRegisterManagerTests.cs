using QuaviNia.XTime.Shop.Service;
using QuaviNia.XTime.Shop.Service.Manager;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class BfMerchantRegisterManagerTests : ShopTestBase
{
    private Task<BfMerchantRegister> Create(Guid id) => Get<BfMerchantRegisterManager>().CreateAsync(
        id, "M1", "T1", 2, "C1", "100001", "login", "a@b.c", false, "Cust", "Alias", "CERT", "SFZ",
        "Corp", "SFZ", "ID1", "13800000000", "IND", "Contact", "13900000000",
        "6222", "Bank", "Prov", "City", "Branch", "0.6", "Holder", "P1", "PT1");

    [Fact]
    public async Task Register_is_stored_then_found_with_new_contract_no()
    {
        var id = Guid.NewGuid();
        var reg = await Create(id);
        var repo = Get<IBfMerchantRegisterRepository>();
        Assert.Equal("M1", (await repo.GetAsync(id)).MemberId);

        await Get<BfMerchantRegisterManager>().UpdateContractNoAsync(reg, "C2");

        var found = await repo.GetAsync(id);
        Assert.Equal("C2", found.ContractNo);
        Assert.Equal("6222", found.CardNo);
    }

    [Fact]
    public async Task Card_info_update_changes_only_non_empty_values()
    {
        var id = Guid.NewGuid();
        var reg = await Create(id);

        await Get<BfMerchantRegisterManager>().UpdateCardInfoAsync(
            reg, "6288", null, "", "City2", null, "", "13700000000", null);

        var found = await Get<IBfMerchantRegisterRepository>().GetAsync(id);
        Assert.Equal("6288", found.CardNo);
        Assert.Equal("Bank", found.BankName);
        Assert.Equal("Prov", found.DepositBankProvince);
        Assert.Equal("City2", found.DepositBankCity);
        Assert.Equal("Branch", found.DepositBankName);
        Assert.Equal("Contact", found.ContactName);
        Assert.Equal("13700000000", found.ContactMobile);
        Assert.Equal("13800000000", found.CorporateMobile);
    }
}
