using QuaviNia.XTime.Shop.Distribution.Interface;
using QuaviNia.XTime.Shop.Distribution.Manager;
using QuaviNia.XTime.Shop.Enum;
using Volo.Abp;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class DistributionCommissionCalcLogsManagerTests : ShopTestBase
{
    [Fact]
    public async Task Create_builds_a_log_with_its_status()
    {
        var m = Get<DistributionCommissionCalcLogsManager>();
        var (user, order, first) = (Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid());

        var log = await m.CreateAsync(user, order, null, 100m, first, 10m, null, 0m, ShopDistributionCommissionCalcStatus.Success);

        Assert.Equal((user, order, first, 100m, 10m), (log.UserId, log.OrderId, log.FirstInvitedId!.Value, log.TotalActualPrice, log.FirstCommission));
        Assert.Equal(ShopDistributionCommissionCalcStatus.Success, log.CalcStatus);
        Assert.NotEqual(Guid.Empty, log.Id);
    }

    [Fact]
    public async Task Create_rejects_an_undefined_status()
    {
        await Assert.ThrowsAsync<ArgumentException>(() => Get<DistributionCommissionCalcLogsManager>()
            .CreateAsync(Guid.NewGuid(), Guid.NewGuid(), null, 1m, null, 0m, null, 0m, (ShopDistributionCommissionCalcStatus)99));
    }
}

public class DistributionCommissionManagerTests : ShopTestBase
{
    [Fact]
    public async Task Create_stores_the_commission_and_UpdateStatus_changes_the_stored_one()
    {
        var m = Get<DistributionCommissionManager>();
        var repo = Get<IDistributionCommissionRepository>();
        var goods = Guid.NewGuid();
        var user = Guid.NewGuid();

        var c = await m.CreateAsync(goods, "bob", user, 12.5m, 15f, 2, ShopCommissionStatus.Pending);
        await m.UpdateStatusAsync(goods, ShopCommissionStatus.Settled);

        var stored = await repo.GetAsync(c.Id);
        Assert.Equal((goods, "bob", user, 12.5m, 15f, 2), (stored.OrderGoodsId, stored.DistributionName, stored.DistributionUserId!.Value, stored.Commission, stored.Percent, stored.Layer));
        Assert.Equal(ShopCommissionStatus.Settled, stored.Status);
    }

    [Fact]
    public async Task CreateNoSave_stores_nothing_and_checks_layer_and_status()
    {
        var m = Get<DistributionCommissionManager>();

        var c = await m.CreateNoSaveAsync(Guid.NewGuid(), "bob", null, 1m, 10f, 1, ShopCommissionStatus.Pending);

        Assert.Null(await Get<IDistributionCommissionRepository>().FindAsync(c.Id));
        await Assert.ThrowsAsync<ArgumentException>(() => m.CreateNoSaveAsync(Guid.NewGuid(), "bob", null, 1m, 10f, 3, ShopCommissionStatus.Pending));
        await Assert.ThrowsAsync<UserFriendlyException>(() => m.CreateNoSaveAsync(Guid.NewGuid(), "bob", null, 1m, 10f, 1, (ShopCommissionStatus)99));
    }

    [Fact]
    public async Task UpdateStatus_of_an_unknown_order_goods_throws()
    {
        await Assert.ThrowsAsync<UserFriendlyException>(() => Get<DistributionCommissionManager>().UpdateStatusAsync(Guid.NewGuid(), ShopCommissionStatus.Settled));
    }

    [Fact]
    public async Task UpdateCommissionNoSave_adds_the_delta_and_floors_at_zero()
    {
        var m = Get<DistributionCommissionManager>();
        var c = await m.CreateNoSaveAsync(Guid.NewGuid(), "bob", null, 10m, 10f, 1, ShopCommissionStatus.Pending);

        Assert.Equal(15m, (await m.UpdateCommissionNoSaveAsync(c, 5m)).Commission);
        Assert.Equal(0m, (await m.UpdateCommissionNoSaveAsync(c, -20m)).Commission);
        Assert.Equal(ShopCommissionStatus.Cancelled, (await m.UpdateStatusNoSaveAsync(c, ShopCommissionStatus.Cancelled)).Status);
    }
}
