/*
 * Logs the handling of one stream message about a total order: the site and channel it came from,
 * the order, goods, SKU and user it concerns, the result status with any error text, and when the
 * message was created. It is tenant-scoped through IMultiTenant but has no soft delete, no index
 * attributes and no length limits on its strings. Only this assembly can create or change records,
 * through the internal constructor and internal setters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Order
{
    /// <summary>
    /// There is no index on TotalOrderId, OrderId or StreamMessageId, so lookups by those columns
    /// rely on indexes defined outside this class, if any.
    /// </summary>
    public class TotalOrderCallbackLog : Entity<Guid>, IMultiTenant
    {
        /// <summary>
        /// 租户Id
        /// </summary>
        public Guid? TenantId { get; set; }
        /// <summary>
        /// 站点Id
        /// </summary>
        public Guid SiteId { get; internal set; }
        /// <summary>
        /// 站点编码
        /// </summary>
        public string SiteCode { get; internal set; }
        /// <summary>
        /// 渠道Id
        /// </summary>
        public Guid ChannelId { get; internal set; }
        /// <summary>
        /// 渠道编码
        /// </summary>
        public string ChannelCode { get; internal set; }
        /// <summary>
        /// 消息Id
        /// </summary>
        public string StreamMessageId { get; internal set; }
        /// <summary>
        /// 总订单Id
        /// </summary>
        public Guid TotalOrderId { get; internal set; }
        /// <summary>
        /// 订单Id
        /// </summary>
        public Guid OrderId { get; internal set; }
        /// <summary>
        /// 商品Id
        /// </summary>
        public Guid GoodsId { get; internal set; }
        /// <summary>
        /// SkuId
        /// </summary>
        public Guid SkuId { get; internal set; }
        /// <summary>
        /// 会员Id
        /// </summary>
        public Guid UserId { get; internal set; }
        /// <summary>
        /// 状态
        /// </summary>
        public TotalOrderCallbackStatus Status { get; internal set; }
        /// <summary>
        /// 异常原因
        /// </summary>
        public string Message { get; internal set; }
        /// <summary>
        /// 消息创建时间
        /// </summary>
        public DateTime CreateTime { get; internal set; }

        /// <summary>
        /// EF Core uses this protected constructor to read log rows.
        /// </summary>
        protected TotalOrderCallbackLog() { }

        /// <summary>
        /// CreateTime is the message's creation time as passed by the caller, not the time the log
        /// row is written, and TenantId is not a parameter.
        /// </summary>
        internal TotalOrderCallbackLog(
            Guid id,
            Guid siteId,
            string siteCode,
            Guid channelId,
            string channelCode,
            string streamMessageId,
            Guid totalOrderId,
            Guid orderId,
            Guid goodsId,
            Guid skuId,
            Guid userId,
            TotalOrderCallbackStatus status,
            string message,
            DateTime createTime
           ) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            ChannelId = channelId;
            ChannelCode = channelCode;
            // StreamMessageId ties the row back to the consumed message. No uniqueness is declared
            // for it, so nothing in this class prevents two rows for the same message.
            StreamMessageId = streamMessageId;
            TotalOrderId = totalOrderId;
            OrderId = orderId;
            GoodsId = goodsId;
            SkuId = skuId;
            UserId = userId;
            Status = status;
            // Message holds the error text with no MaxLength, so its column size follows the ORM's
            // default for strings.
            Message = message;
            CreateTime = createTime;
        }
    }
}
