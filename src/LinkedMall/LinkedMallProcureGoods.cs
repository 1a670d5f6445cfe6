/*
 * Records a refund request raised against a distribution trade and tied to a local total order and
 * order. It holds the refund status and the refund reason. It is tenant-scoped through
 * IMultiTenant. The internal constructor is the only setter path outside this assembly, so no
 * status transition logic lives in this class.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.LinkedMall
{
    /// <summary>
    /// 邻里单采退货
    /// </summary>
    public class LinkedMallProcureGoods : Entity<Guid>, IMultiTenant
    {
        /// <summary>
        /// 商城ID
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// 公司ID
        /// </summary>
        public Guid SiteId { get; internal set; }

        /// <summary>
        /// 公司编码
        /// </summary>
        [MaxLength(50)]
        public string SiteCode { get; internal set; }

        /// <summary>
        /// 企业ID
        /// </summary>
        public Guid ChannelId { get; internal set; }

        /// <summary>
        /// 企业code
        /// </summary>
        [MaxLength(50)]
        public string ChannelCode { get; internal set; }

        /// <summary>
        /// 主订单的Id
        /// </summary>
        [MaxLength(200)]
        public string DistributionTradeId { get; internal set; }

        /// <summary>
        /// 状态 1申请退款 2卖家拒绝退款 3退款中 4成功退款
        /// </summary>
        public DistributionTradeStatus DistributionTradeStatus { get; internal set; }

        /// <summary>
        /// 小程序端主订单ID
        /// </summary>
        public Guid TotalOrderId { get; internal set; }

        /// <summary>
        /// 主订单编号
        /// </summary>
        [MaxLength(32)]
        public string TotalNo { get; internal set; }

        /// <summary>
        /// 小程序端订单ID
        /// </summary>
        public Guid OrderId { get; internal set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        [MaxLength(32)]
        public string No { get; internal set; }

        /// <summary>
        /// 退款原因
        /// </summary>
        [MaxLength(500)]
        public string Reason { get; internal set; }

        /// <summary>
        /// Sets nothing. Every field stays at its default.
        /// </summary>
        protected LinkedMallProcureGoods() { }

        /// <summary>
        /// Copies each argument as given after passing the id to the base. TenantId is not a
        /// parameter and stays null unless assigned afterwards.
        /// </summary>
        internal LinkedMallProcureGoods(Guid id, Guid siteId, string siteCode, Guid channelId, string channelCode,
            string distributionTradeId, DistributionTradeStatus distributionTradeStatus, Guid totalOrderId, string totalNo, Guid orderId, string no,
            string reason) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            ChannelId = channelId;
            ChannelCode = channelCode;
            DistributionTradeId = distributionTradeId;
            // The status is stored as passed. There is no rule here on which status may follow
            // which.
            DistributionTradeStatus = distributionTradeStatus;
            TotalOrderId = totalOrderId;
            TotalNo = totalNo;
            OrderId = orderId;
            No = no;
            // The Reason text is capped at 500 characters only by its MaxLength attribute; this
            // assignment does not trim or check it.
            Reason = reason;
        }
    }
}
