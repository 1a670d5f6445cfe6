/*
 * Checks two after-sales managers: that a goods line built through the base class's CreateLine
 * carries the stored site and channel, and that a refund's create, update and status change each
 * set only their own fields.
 */
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Order.Manager;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class AfterSalesOrderGoodsManagerTests : AfterSalesTestBase
{
    [Fact]
    public async Task Create_builds_the_line_with_the_stored_site_and_channel()
    {
        var orderId = Guid.NewGuid();
        var goodsId = Guid.NewGuid();

        var g = await CreateLine(orderId, goodsId);

        Assert.Equal((Site.Id, SiteCode, Channel.Id, ChannelCode, orderId, goodsId, "Cup", 1, 5m),
            (g.SiteId, g.SiteCode, g.ChannelId, g.ChannelCode, g.AfterSalesOrderId, g.GoodsId, g.GoodsName, g.Count, g.ActualPrice));
    }
}

public class AfterSalesOrderRefundManagerTests : ShopTestBase
{
    [Fact]
    public async Task Create_then_update_and_status_change_only_their_fields()
    {
        var m = Get<AfterSalesOrderRefundManager>();
        var orderId = Guid.NewGuid();
        var r = await m.CreateAsync(orderId, "A1", "R1", "RN1", "broken", "TX1", "T1", 9.9m, RefundStatus.Refunding, "acc");
        Assert.Equal((orderId, "R1", "RN1", 9.9m, RefundStatus.Refunding, "acc"),
            (r.AfterSalesOrderId, r.RefundId, r.RefundNo, r.RefundMoney, r.RefundStatus, r.User_Received_Account));

        // The asserts read r itself, so the manager is expected to change the passed refund in
        // place; RefundMoney and Reason keep their created values.
        await m.UpdateAsync(r, "R2", RefundStatus.Failed, "acc2");
        Assert.Equal(("R2", RefundStatus.Failed, "acc2", 9.9m, "broken"),
            (r.RefundId, r.RefundStatus, r.User_Received_Account, r.RefundMoney, r.Reason));

        // Only the status changes here; RefundId and the account keep the values from the update.
        await m.UpdateStatusAsync(r, RefundStatus.Refunded);
        Assert.Equal(("R2", RefundStatus.Refunded, "acc2"), (r.RefundId, r.RefundStatus, r.User_Received_Account));
    }
}
