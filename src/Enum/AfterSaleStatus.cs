/*
 * After-sale states run from 0 to 13, and most states have two names with the same number, so the
 * two names compare equal. A switch may list only one of each pair, because a second case label
 * with the same value does not compile. ToString on an aliased value may print either name.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>售后状态；中文名（售后流程）与英文名（协商记录）指同一状态时取同一个值。</summary>
    public enum AfterSaleStatus
    {
        /// <summary>
        /// None, No and NoAfterSales are three names for 0, which is also the default.
        /// </summary>
        None = 0,
        No = None,
        NoAfterSales = None,
        /// <summary>待处理 用户发起售后申请（仅退款）</summary>
        等待商家处理 = 1,
        /// <summary>创建退款申请</summary>
        CreateRefunds = 等待商家处理,
        /// <summary>待处理 用户发起售后申请（退货退款）</summary>
        退货退款等待商家处理 = 2,
        /// <summary>创建退货</summary>
        CreateRefunded = 退货退款等待商家处理,
        /// <summary>待处理 用户发起售后申请（换货）</summary>
        换货等待商家处理 = 3,
        /// <summary>创建换货</summary>
        CreateExchanged = 换货等待商家处理,
        /// <summary>同意售后</summary>
        商家已同意 = 4,
        /// <summary>同意</summary>
        UnblockSuccess = 商家已同意,
        /// <summary>已拒绝</summary>
        商家已拒绝 = 5,
        /// <summary>拦截失败</summary>
        UnblockFail = 商家已拒绝,
        /// <summary>买家寄回退货商品</summary>
        本人快递待寄回 = 6,
        /// <summary>买家退货</summary>
        Return = 本人快递待寄回,
        /// <summary>已退货，待商家确认</summary>
        买家已退货等待商家收货 = 7,
        /// <summary>我方已收到退货</summary>
        ShipReturned = 买家已退货等待商家收货,
        /// <summary>商家寄出换货商品</summary>
        商家快递待寄回 = 8,
        /// <summary>我方换货发货</summary>
        Exchange = 商家快递待寄回,
        /// <summary>商家已发货，待买家确认</summary>
        商家已发货等待买家收货 = 9,
        /// <summary>买家确认收货</summary>
        Received = 商家已发货等待买家收货,
        /// <summary>售后成功</summary>
        已完成 = 10,
        /// <summary>售后完成</summary>
        SaleCompleted = 已完成,
        /// <summary>售后中（退款）</summary>
        售后中 = 11,
        /// <summary>
        /// Value 12; CancelRefund on the next line is the same value under another name.
        /// </summary>
        已取消 = 12,
        CancelRefund = 已取消,
        /// <summary>退款失败</summary>
        RefundFail = 13
    }
}
