/*
 * Records one order push to the distribution platform. It links the local total-order and order
 * ids to the request and response text, kept as given, along with a creation time. Instances come
 * from the internal constructor, which copies its arguments without checks. The protected empty
 * constructor sets nothing.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.LinkedMall
{
    /// <summary>
    /// 邻里达分销平台子订单记录
    /// </summary>
    public class LinkedMallDistributionOrders : Entity<Guid>
    {
        /// <summary>
        /// 小程序端主订单ID
        /// </summary>
        public Guid TotalOrderId { get; internal set; }

        /// <summary>
        /// 小程序端订单ID
        /// </summary>
        public Guid OrderId { get; internal set; }

        /// <summary>
        /// 订单推送请求
        /// </summary>
        public string Request { get; internal set; }

        /// <summary>
        /// 订单推送结果
        /// </summary>
        public string Response { get; internal set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; internal set; }

        protected LinkedMallDistributionOrders()
        {
        }

        internal LinkedMallDistributionOrders(Guid id, Guid totalOrderId, Guid orderId, string request, string response,
            DateTime createTime) : base(id)
        {
            TotalOrderId = totalOrderId;
            OrderId = orderId;
            // Request carries no MaxLength attribute, and neither does Response, so both texts are
            // kept without a length limit from this class.
            Request = request;
            Response = response;
            CreateTime = createTime;
        }
    }
}
