/*
 * Joins an order on the distribution platform, by trade id and main sub-order id, to the local
 * total order and order, by id and by number. It also holds the logistics status, the order
 * amount, the order status and the creation date. It is tenant-scoped through IMultiTenant. Values
 * are set once through the internal constructor, and outside code sees them as read-only.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.LinkedMall
{
    /// <summary>
    /// 主订单
    /// </summary>
    public class LinkedMallMainOrder : Entity<Guid>, IMultiTenant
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
        /// 主订单的id，唯一标识
        /// </summary>
        [MaxLength(200)]
        public string DistributionTradeId { get; internal set; }

        /// <summary>
        /// 主分销平台子订单id
        /// </summary>
        [MaxLength(200)]
        public string MainDistributionOrderId { get; internal set; }

        /// <summary>
        /// 本订单的物流状态status ok全部发货，shipping部分发货，null未发货
        /// </summary>
        public LogisticsStatus LogisticsStatus { get; internal set; }

        /// <summary>
        /// 订单金额　范围
        /// </summary>
        [Range(0, (double)decimal.MaxValue)]
        [Column(TypeName = "decimal(18,2)")]
        public decimal OrderAmount { get; internal set; }

        /// <summary>
        /// 订单状态 
        /// </summary>
        public LinkedMallOrderStatus OrderStatus { get; internal set; }

        /// <summary>
        /// 订单创建时间
        /// </summary>
        public DateTime CreateDate { get; internal set; }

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
        /// Sets nothing. Every field stays at its default.
        /// </summary>
        protected LinkedMallMainOrder() { }

        /// <summary>
        /// Copies fifteen values after passing the id to the base, with no checks. The Range
        /// attribute on OrderAmount is not applied here, so any decimal the caller passes is stored
        /// on the object.
        /// </summary>
        internal LinkedMallMainOrder(Guid id, Guid siteId, string siteCode, Guid channelId, string channelCode,
            string distributionTradeId, string mainDistributionOrderId, LogisticsStatus logisticsStatus, decimal orderAmount,
            LinkedMallOrderStatus orderStatus, DateTime createDate, Guid totalOrderId, string totalNo, Guid orderId, string no) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            ChannelId = channelId;
            ChannelCode = channelCode;
            DistributionTradeId = distributionTradeId;
            MainDistributionOrderId = mainDistributionOrderId;
            LogisticsStatus = logisticsStatus;
            // OrderAmount maps to a decimal(18,2) column, so only two decimal places survive a
            // save. A value such as 12.345 does not come back with three places.
            OrderAmount = orderAmount;
            OrderStatus = orderStatus;
            CreateDate = createDate;
            // TotalOrderId and TotalNo are copied independently. Nothing checks that the number
            // belongs to that id, and the same holds for OrderId and No below.
            TotalOrderId = totalOrderId;
            TotalNo = totalNo;
            // OrderId and No, like TotalNo, are limited to 32 characters only by the MaxLength
            // attribute, not by this assignment.
            OrderId = orderId;
            No = no;
        }
    }
}
