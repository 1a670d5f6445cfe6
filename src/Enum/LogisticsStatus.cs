/*
 * None 0 is the default, and 7, 9 and 10 are skipped; a code outside the list casts to an unnamed
 * value without error.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>LinkedMall 物流状态；子订单物流状态取对方状态码，主订单物流状态为另一套值。</summary>
    public enum LogisticsStatus
    {
        None = 0,
        LogisticsSend = 1,
        WaitLogisticsSend = 2,
        LogisticsSignFor = 3,
        LogisticsTrusteeship = 4,
        LogisticsBackSend = 5,
        LogisticsBackSignFor = 6,
        LogisticsCancel = 8,
        NotApply = 11,
        WaitAcceptance = 12,
        AcceptanceRefused = 13,
        HaveReceived = 14,
        WaitAppointment = 15,
        BookingSucceeded = 16
    }
}
