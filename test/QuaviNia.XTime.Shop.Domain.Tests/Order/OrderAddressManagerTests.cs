using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Order.Manager;
using QuaviNia.XTime.Shop.User;
using QuaviNia.XTime.Shop.User.Manager;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class OrderAddressManagerTests : ShopTestBase
{
    private readonly Guid _user = Guid.NewGuid();

    private async Task<UserAddresses> StoreAddress()
    {
        var a = await Get<UserAddressesManager>().CreateAsync(Guid.NewGuid(), SiteCode, _user, 11, "Zhejiang", 1101, "Hangzhou", 110101, "Xihu", "1 Lake Rd", "Li", "138", true);
        return await Get<IUserAddressesRepository>().InsertAsync(a);
    }

    [Fact]
    public async Task Create_copies_the_users_stored_address_and_Update_overwrites_the_copy()
    {
        var m = Get<OrderAddressManager>();
        var stored = await StoreAddress();
        var order = Guid.NewGuid();

        var a = await m.CreateAsync(SiteCode, stored.Id, order, SaleStatus.AfterSale, _user);

        Assert.Equal((Site.Id, order, "Li", "1 Lake Rd", "138", "", SaleStatus.AfterSale), (a.SiteId, a.OrderId, a.UserName, a.Address, a.Mobile, a.IP, a.SaleStatus));
        Assert.Equal((11, "Zhejiang", 1101, "Hangzhou", 110101, "Xihu"), (a.ProvinceId, a.ProvinceName, a.CityId, a.CityName, a.CountyId, a.CountyName));

        await m.UpdateAsync(a, "Wang", "2 Hill St", "139", 21, 2101, 210101, "Jiangsu", "Nanjing", "Gulou");

        Assert.Equal(("Wang", "2 Hill St", "139", 21, 2101, 210101), (a.UserName, a.Address, a.Mobile, a.ProvinceId, a.CityId, a.CountyId));
        Assert.Equal(("Jiangsu", "Nanjing", "Gulou", "Li"), (a.ProvinceName, a.CityName, a.CountyName, stored.UserName));
    }

    [Fact]
    public async Task Create_refuses_an_unknown_site_and_a_missing_or_foreign_address()
    {
        var m = Get<OrderAddressManager>();
        var stored = await StoreAddress();
        async Task Refused(string message, Guid address, Guid user, string site = SiteCode) =>
            Assert.Equal(message, (await Assert.ThrowsAsync<Exception>(() => m.CreateAsync(site, address, Guid.NewGuid(), SaleStatus.Sale, user))).Message);

        await Refused("Site 不存在!", stored.Id, _user, "none");
        await Refused("用户地址不存在", Guid.NewGuid(), _user);
        await Refused("用户地址不存在", stored.Id, Guid.NewGuid());
    }
}
