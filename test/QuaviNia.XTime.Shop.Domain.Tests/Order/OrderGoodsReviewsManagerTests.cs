using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Shop.Order;
using QuaviNia.XTime.Shop.Order.Manager;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class OrderGoodsReviewsManagerTests : ShopTestBase
{
    private Task<OrderGoodsReviews> Review(string site = SiteCode, string channel = ChannelCode) =>
        Get<OrderGoodsReviewsManager>().CreateAsync(site, channel, Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), "Good pen", "", "", 5, false, false,
            Guid.NewGuid(), "Li", "", Guid.NewGuid(), "G", "Pen", Guid.NewGuid(), "S", "Blue", "", "", "");

    [Fact]
    public async Task Create_makes_an_active_unreplied_review_that_the_updates_change()
    {
        var m = Get<OrderGoodsReviewsManager>();
        var r = await Review();

        Assert.Equal((Site.Id, SiteCode, Channel.Id, ChannelCode), (r.SiteId, r.SiteCode, r.ChannelId, r.ChannelCode));
        Assert.Equal((Status.Actived, false, false, 5, "", DateTime.MinValue), (r.Status, r.IsAnonymous, r.IsHidden, r.Star, r.BusinessReplyMessage, r.BusinessReplyTime));

        await m.UpdateIsAnonymous(r, true);
        await m.UpdateIsHidden(r, true);
        await m.UpdateStatus(r, Status.Disable);
        await m.UpdateBusinessReplyMessage(r, "Thanks");

        Assert.Equal((Status.Disable, true, true, "Thanks"), (r.Status, r.IsAnonymous, r.IsHidden, r.BusinessReplyMessage));
        Assert.True(DateTime.Now - r.BusinessReplyTime < TimeSpan.FromMinutes(1));
    }

    [Fact]
    public async Task Create_refuses_an_unknown_site_or_channel()
    {
        Assert.Equal("site", (await Assert.ThrowsAsync<DataNotExistsErrorException>(() => Review(site: "none"))).Data["name"]);
        Assert.Equal("channel", (await Assert.ThrowsAsync<DataNotExistsErrorException>(() => Review(channel: "none"))).Data["name"]);
    }
}
