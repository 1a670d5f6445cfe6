/*
 * Tests the LinkedMall managers that turn external string codes into local enums: main orders,
 * sub-orders, procurement and after-sale records. Each mapping test replays one code list on a
 * single entity and records the status after every call. An entry equal to the one before it
 * therefore shows a code that left the status as it was. Main-order mappings reset unrecognised
 * codes to None, while sub-order and trade-status mappings keep the current value. The after-sale
 * tests check that updates skip null or empty arguments, read money given in cents, and stop
 * partway on a bad date.
 */
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.LinkedMall.Manager;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class LinkedMallMainOrderManagerTests : LinkedMallTestBase
{
    /// <summary>
    /// Codes 1 to 8 plus one non-numeric code, fed in this order to the same order.
    /// </summary>
    private static readonly string[] Codes = { "1", "2", "3", "4", "5", "6", "7", "8", "x" };

    [Fact]
    public async Task Create_reads_amount_date_and_the_main_order_codes()
    {
        var o = await MainOrder();

        Assert.Equal((Site.Id, Channel.Id, 25.90m, new DateTime(2024, 5, 1, 10, 0, 0), LinkedMallOrderStatus.Paid, LogisticsStatus.WaitAcceptance),
            (o.SiteId, o.ChannelId, o.OrderAmount, o.CreateDate, o.OrderStatus, o.LogisticsStatus));
    }

    [Fact]
    public async Task Order_status_codes_map_to_the_main_order_statuses()
    {
        var o = await MainOrder();
        var got = new List<LinkedMallOrderStatus>();
        foreach (var c in Codes)
        {
            await Get<LinkedMallMainOrderManager>().UpdateOrderStatus(o, c);
            got.Add(o.OrderStatus);
        }

        // Unmapped codes give None. Codes 3, 5, 7, 8 and x each reset the status instead of
        // keeping Paid or Confirmed.
        Assert.Equal(new[]
        {
            LinkedMallOrderStatus.NotPay, LinkedMallOrderStatus.Paid, LinkedMallOrderStatus.None, LinkedMallOrderStatus.Confirmed,
            LinkedMallOrderStatus.None, LinkedMallOrderStatus.Closed, LinkedMallOrderStatus.None, LinkedMallOrderStatus.None,
            LinkedMallOrderStatus.None,
        }, got);
    }

    [Fact]
    public async Task Logistics_codes_map_to_the_main_order_logistics_statuses()
    {
        var o = await MainOrder();
        var got = new List<LogisticsStatus>();
        foreach (var c in Codes)
        {
            await Get<LinkedMallMainOrderManager>().UpdateOrderLogisticsStatus(o, c);
            got.Add(o.LogisticsStatus);
        }

        // Codes 1 to 6 each have a logistics status, and 7, 8 and x set None.
        Assert.Equal(new[]
        {
            LogisticsStatus.NotApply, LogisticsStatus.WaitAcceptance, LogisticsStatus.AcceptanceRefused, LogisticsStatus.HaveReceived,
            LogisticsStatus.WaitAppointment, LogisticsStatus.BookingSucceeded, LogisticsStatus.None, LogisticsStatus.None,
            LogisticsStatus.None,
        }, got);
    }
}

public class LinkedMallSubOrderManagerTests : LinkedMallTestBase
{
    private static readonly string[] Codes = { "1", "2", "3", "4", "5", "6", "7", "8", "x" };

    private LinkedMallSubOrderManager M => Get<LinkedMallSubOrderManager>();

    [Fact]
    public async Task Create_reads_price_number_and_the_sub_order_codes()
    {
        var o = await SubOrder();

        Assert.Equal((Site.Id, Channel.Id, 25.90m, 3, LinkedMallOrderStatus.WaitBuyerConfirm, LogisticsStatus.LogisticsSignFor),
            (o.SiteId, o.ChannelId, o.ItemPrice, o.Number, o.OrderStatus, o.LogisticsStatus));
    }

    [Fact]
    public async Task Order_status_codes_map_to_the_sub_order_statuses_and_an_unknown_one_keeps_the_status()
    {
        var o = await SubOrder();
        var got = new List<LinkedMallOrderStatus>();
        foreach (var c in Codes)
        {
            await M.UpdateOrderStatus(o, c);
            got.Add(o.OrderStatus);
        }

        // The repeated entries come from codes with no sub-order mapping. Code 3 keeps
        // WaitSellerSend from 2, 5 keeps WaitBuyerConfirm, 7 keeps TradeFinished and x keeps
        // TradeClosed.
        Assert.Equal(new[]
        {
            LinkedMallOrderStatus.WaitBuyerPay, LinkedMallOrderStatus.WaitSellerSend, LinkedMallOrderStatus.WaitSellerSend,
            LinkedMallOrderStatus.WaitBuyerConfirm, LinkedMallOrderStatus.WaitBuyerConfirm, LinkedMallOrderStatus.TradeFinished,
            LinkedMallOrderStatus.TradeFinished, LinkedMallOrderStatus.TradeClosed, LinkedMallOrderStatus.TradeClosed,
        }, got);
    }

    [Fact]
    public async Task Logistics_codes_map_to_the_sub_order_logistics_statuses_and_an_unknown_one_keeps_the_status()
    {
        var o = await SubOrder();
        var got = new List<LogisticsStatus>();
        foreach (var c in Codes)
        {
            await M.UpdateOrderLogisticsStatus(o, c);
            got.Add(o.LogisticsStatus);
        }

        // Only 7 and x repeat the previous value, LogisticsBackSignFor and LogisticsCancel
        // respectively.
        Assert.Equal(new[]
        {
            LogisticsStatus.LogisticsSend, LogisticsStatus.WaitLogisticsSend, LogisticsStatus.LogisticsSignFor,
            LogisticsStatus.LogisticsTrusteeship, LogisticsStatus.LogisticsBackSend, LogisticsStatus.LogisticsBackSignFor,
            LogisticsStatus.LogisticsBackSignFor, LogisticsStatus.LogisticsCancel, LogisticsStatus.LogisticsCancel,
        }, got);
    }
}

public class LinkedMallProcureGoodsManagerTests : LinkedMallTestBase
{
    [Fact]
    public async Task Create_then_the_reason_changes()
    {
        var p = await Procure();
        Assert.Equal((Site.Id, Channel.Id, DistributionTradeStatus.PlaceOrder, "new"), (p.SiteId, p.ChannelId, p.DistributionTradeStatus, p.Reason));

        await Get<LinkedMallProcureGoodsManager>().UpdateReason(p, "stock out");
        Assert.Equal("stock out", p.Reason);
    }

    [Fact]
    public async Task Trade_status_codes_map_to_the_trade_statuses_and_an_unknown_one_keeps_the_status()
    {
        var p = await Procure();
        var got = new List<DistributionTradeStatus>();
        // The codes are numeric trade states, and the final 2 is not one of the mapped values.
        foreach (var c in new[] { "1", "10", "20", "21", "22", "30", "31", "32", "80", "81", "99", "2" })
        {
            await Get<LinkedMallProcureGoodsManager>().UpdateDistributionTradeStatus(p, c);
            got.Add(p.DistributionTradeStatus);
        }

        // The start is already PlaceOrder, so code 1 shows the same value. The trailing 2 leaves
        // the UserDeleted set by 99 in place.
        Assert.Equal(new[]
        {
            DistributionTradeStatus.PlaceOrder, DistributionTradeStatus.WaitBuyerPay, DistributionTradeStatus.WaitSellerSendGoods,
            DistributionTradeStatus.WaitSellerTrusteeship, DistributionTradeStatus.GroupTrusteeshipSuccess,
            DistributionTradeStatus.WaitBuyerConfirmGoods, DistributionTradeStatus.WaitSellerConfirmGoods,
            DistributionTradeStatus.WaitSellerSendQuery, DistributionTradeStatus.TradeFinished, DistributionTradeStatus.TradeClosed,
            DistributionTradeStatus.UserDeleted, DistributionTradeStatus.UserDeleted,
        }, got);
    }
}

public class LinkedMallSubOrderAfterSaleManagerTests : LinkedMallTestBase
{
    private LinkedMallSubOrderAfterSaleManager M => Get<LinkedMallSubOrderAfterSaleManager>();

    [Fact]
    public async Task Create_starts_the_refund_fields_empty_then_the_init_overwrites_all()
    {
        var a = await AfterSale();
        // A new after-sale starts with a refund fee of 0, an empty refunder address, an empty
        // AfterSaleOrderId and no dispute status.
        Assert.Equal((Site.Id, Channel.Id, true, 9m, 0m, LogisticsStatus.LogisticsSend, ReturnGoodLogisticsStatus.NoLogisticsInfo, "", Guid.Empty),
            (a.SiteId, a.ChannelId, a.MainOrderRefund, a.MaxRefundFee, a.RefundFee, a.OrderLogisticsStatus,
                a.ReturnGoodLogisticsStatus, a.RefunderAddress, a.AfterSaleOrderId));
        Assert.Null(a.DisputeStatus);

        // The init call overwrites even with null. MainOrderRefund turns from true to null, and
        // the max fee goes from 9 to 8.
        await M.UpdateInitApplyRefund(a, BizClaimType.ReturnAndRefund, SubOrderGoodsStatus.Received, null, 2m, 8m, "r3");
        Assert.Equal((BizClaimType.ReturnAndRefund, SubOrderGoodsStatus.Received, (bool?)null, 2m, 8m, "r3"),
            (a.BizClaimType, a.GoodsStatus, a.MainOrderRefund, a.MinRefundFee, a.MaxRefundFee, a.ReasonList));
    }

    [Fact]
    public async Task Apply_sets_the_given_values_and_keeps_the_rest()
    {
        var a = await AfterSale();
        var id = Guid.NewGuid();
        // The int 99 is stored as a DisputeStatus with no range check, and 1 maps to
        // DisputeType.AfterSale.
        await M.UpdateApplyRefund(a, 5.5m, 2, 7, "why", "p1", 99, 1, 77, id);
        // A second call of nulls and an empty message changes nothing, so empty strings count as
        // missing just as null does.
        await M.UpdateApplyRefund(a, null, null, null, "", null, null, null, null, null);

        Assert.Equal((5.5m, 2, 7L, "why", "p1", (DisputeStatus?)99, (DisputeType?)DisputeType.AfterSale, (long?)77, id),
            (a.ApplyRefundFee, a.ApplyRefundCount, a.ReasonTextId, a.LeaveMessage, a.LeavePictureLists, a.DisputeStatus,
                a.DisputeType, a.DisputeId, a.AfterSaleOrderId));
    }

    [Fact]
    public async Task Refund_sync_reads_cents_and_dates_and_stops_at_a_bad_date()
    {
        var a = await AfterSale();
        // Fees arrive as cent strings: 1999 becomes 19.99m, 5 becomes 0.05m, 1900 becomes 19m and
        // 99 becomes 0.99m. The date string is parsed into GmtCreate.
        await M.UpdateSyncDistributionRefundInfo(a, "P1", "2024-05-01 10:00:00", "1999", "5", "1900", "99", "T", "R1", "no", "L1");
        await M.UpdateSyncDistributionRefundInfo(a, null, "", null, "", null, "", null, "", null, "");

        Assert.Equal(("P1", new DateTime(2024, 5, 1, 10, 0, 0), 19.99m, 0.05m, 19m, 0.99m, "T", "R1", "no", "L1"),
            (a.PayOrderId, a.GmtCreate, a.RefundFee, a.PreviousRefundFee, a.GoodsFee, a.PostFee, a.MessageType,
                a.RefuseReasonId, a.RefuseReasonText, a.ReturnGoodsLogistics));
        // The bad date throws FormatException after PayOrderId is already set to P2. Fields are
        // applied in order, so the fee of 100 after the date never lands.
        await Assert.ThrowsAsync<FormatException>(() =>
            M.UpdateSyncDistributionRefundInfo(a, "P2", "bad", "100", null, null, null, null, null, null, null));
        Assert.Equal(("P2", 19.99m), (a.PayOrderId, a.RefundFee));
    }

    [Fact]
    public async Task Query_sets_statuses_fees_and_refunder_and_keeps_what_is_missing()
    {
        var a = await AfterSale();
        // Seeds RefundFee with 19.99m so that the query below visibly replaces it.
        await M.UpdateSyncDistributionRefundInfo(a, null, null, "1999", null, null, null, null, null, null, null);
        // Numeric codes map to enums: 1 to SellerAgreed, 0 to OnSale and 8 to LogisticsCancel.
        // Cent amounts 12345 and 100 become 123.45m and 1m, and the later date string sets
        // DisputeEndTime.
        await M.UpdateQueryRefund(a, 1, 0, 8, 0, "late", 12345, 100, "d", "ok", "no", "2024-05-01", "2024-05-02",
            "Addr", "Wang", "138", "100000");
        // An all-null or empty second query keeps every value from the first.
        await M.UpdateQueryRefund(a, null, null, null, null, "", null, null, "", null, "", null, "", null, "", null, "");

        Assert.Equal(((DisputeStatus?)DisputeStatus.SellerAgreed, (DisputeType?)DisputeType.OnSale, LogisticsStatus.LogisticsCancel,
                "late", 123.45m, 1m, "d", "ok", "no", new DateTime(2024, 5, 2)),
            (a.DisputeStatus, a.DisputeType, a.OrderLogisticsStatus, a.SellerRefuseReason, a.RefundFee, a.RealRefundFee,
                a.DisputeDesc, a.SellerAgreeMsg, a.SellerRefuseAgreementMessage, a.DisputeEndTime));
        Assert.Equal(("Addr", "Wang", "138", "100000"), (a.RefunderAddress, a.RefunderName, a.RefunderTel, a.RefunderZipCode));
    }
}
