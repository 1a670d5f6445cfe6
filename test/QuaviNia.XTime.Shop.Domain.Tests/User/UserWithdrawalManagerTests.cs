/*
 * Tests the withdrawal manager, whose create call checks a client id against stored applications
 * and a site code against the stored site before it builds an entry. The NoSave methods only build
 * or change the entity. The test therefore inserts the entity through the repository before
 * UpdateStatus and GetAsync read it back.
 */
using QuaviNia.XTime.Common.Enum.WeChat;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.User;
using QuaviNia.XTime.Shop.User.Manager;
using QuaviNia.XTime.Site.Application;
using Volo.Abp;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class UserWithdrawalManagerTests : ShopTestBase
{
    private const string App = "app-1";

    private async Task<UserWithdrawal> New(string client = App, string site = SiteCode,
        UserWithdrawalStatus status = UserWithdrawalStatus.Pending, string synopsis = "s")
    {
        // The client id must match a stored application, so one is inserted before each build.
        await Get<IApplicationsRepository>().InsertAsync(new Applications(Guid.NewGuid(), App));
        return await Get<UserWithdrawalManager>().CreateNoSaveAsync(client, site, 12m, status, synopsis, "b", "ob", "od",
            WeChatPayOutDetailStatus.Success, WeChatPayBatchStatus.Finished, WithdrawalType.Alipay);
    }

    [Fact]
    public async Task Withdrawal_is_built_then_given_its_batch_and_status_saved_and_read()
    {
        var m = Get<UserWithdrawalManager>();
        var w = await Get<IUserWithdrawalRepository>().InsertAsync(await New());
        Assert.Equal((App, Site.Id, SiteCode, 12m, "s", WithdrawalType.Alipay), (w.ClientId, w.SiteId, w.SiteCode, w.Capital, w.Synopsis, w.Type));
        // The batch fields start null even though batch values and a batch status were passed to
        // create.
        Assert.Equal((null, null, null), (w.BatchId, w.OutBatchNo, w.BatchStatus));

        await m.UpdateBatchAndStatusNoSaveAsync(w, UserWithdrawalStatus.Processing, "b1", "ob1", "od1",
            WeChatPayOutDetailStatus.Processing, WeChatPayBatchStatus.Accepted);
        Assert.Equal(("b1", "ob1", "od1", WeChatPayBatchStatus.Accepted), (w.BatchId, w.OutBatchNo, w.OutDetailNo, w.BatchStatus));

        await m.UpdateStatus(w, UserWithdrawalStatus.Succeeded);
        var g = await m.GetAsync(w.Id);
        // The status change keeps the capital of 12 and the out-detail status that the batch
        // update set to Processing.
        Assert.Equal((UserWithdrawalStatus.Succeeded, 12m, WeChatPayOutDetailStatus.Processing), (g.Status, g.Capital, g.OutDetailStatus));
    }

    [Fact]
    public async Task Update_overwrites_capital_synopsis_and_payout_fields()
    {
        var w = await New();
        await Get<UserWithdrawalManager>().UpdateNoSaveAsync(w, 3m, UserWithdrawalStatus.Failed, "s2", "b", "ob", "od",
            WeChatPayOutDetailStatus.Fail, WeChatPayBatchStatus.Closed);

        Assert.Equal((3m, "s2", UserWithdrawalStatus.Failed, "b", "ob", "od", WeChatPayOutDetailStatus.Fail, WeChatPayBatchStatus.Closed),
            (w.Capital, w.Synopsis, w.Status, w.BatchId, w.OutBatchNo, w.OutDetailNo, w.OutDetailStatus, w.BatchStatus));
    }

    [Fact]
    public async Task Unknown_client_before_site_undefined_status_and_blank_synopsis_are_refused()
    {
        // Both the client and the site are unknown, and the client message comes back, so the
        // client check runs first.
        var client = await Assert.ThrowsAsync<UserFriendlyException>(() => New(client: "nope", site: "nope"));
        Assert.Equal("客户端Id不存在", client.Message);
        await Assert.ThrowsAsync<BusinessException>(() => New(site: "nope"));
        // Status validation throws UserFriendlyException, unlike the ArgumentException that a
        // whitespace synopsis gets.
        var status = await Assert.ThrowsAsync<UserFriendlyException>(() => New(status: (UserWithdrawalStatus)99));
        Assert.Equal("提现状态不正确", status.Message);
        await Assert.ThrowsAsync<ArgumentException>(() => New(synopsis: " "));
    }
}
