/*
 * Stores one callback received from the distribution platform: the request id, the distributor and
 * mall ids, the item keys, the trade and sub-order ids, the callback kind, the raw payload text
 * and a creation time. Every property has an internal setter, so code outside this assembly can
 * only read a record. A record is built through the internal constructor, which copies each
 * argument as given. The protected parameterless constructor sets nothing and leaves every field
 * at its default.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.LinkedMall
{
    /// <summary>
    /// 邻里达回调记录
    /// </summary>
    public class LinkedMallCallBackRecords : Entity<Guid>
    {
        /// <summary>
        /// 邻里达回调请求ID 
        /// </summary>
        [MaxLength(200)]
        public string RequestId { get; internal set; }

        /// <summary>
        /// 邻里达平台分销方ID
        /// </summary>
        [MaxLength(200)]
        public string DistributorId { get; internal set; }

        /// <summary>
        /// 分销方mallId
        /// </summary>
        [MaxLength(200)]
        public string DistributorMallId { get; internal set; }

        /// <summary>
        /// 邻里达远程调用的唯一条件之一
        /// </summary>
        [MaxLength(200)]
        public string LMItemId { get; internal set; }

        /// <summary>
        /// 分销商workId(workId、LMItemId 唯一确定某一个商品)
        /// </summary>
        public long ItemId { get; internal set; }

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
        /// 子分销平台子订单id
        /// </summary>
        [MaxLength(200)]
        public string SubDistributionOrderId { get; internal set; }

        /// <summary>
        /// 回调类型
        /// </summary>
        public CallBackType CallBackType { get; internal set; }

        /// <summary>
        /// 回调参数数据
        /// </summary>
        public string Data { get; internal set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; internal set; }

        protected LinkedMallCallBackRecords() { }

        /// <summary>
        /// The id goes to the Entity&lt;Guid&gt; base and the other arguments are copied unchanged.
        /// Nothing here checks for null or length. The MaxLength(200) attributes on the string
        /// properties act only when validation or mapping reads them, so an over-long value is
        /// stored as is until then.
        /// </summary>
        internal LinkedMallCallBackRecords(Guid id, string requestId, string distributorId, string distributorMallId,
            string lmItemId, long itemId, string distributionTradeId, string mainDistributionOrderId, string subDistributionOrderId,
            CallBackType callBackType, string data, DateTime createTime) : base(id)
        {
            RequestId = requestId;
            DistributorId = distributorId;
            DistributorMallId = distributorMallId;
            LMItemId = lmItemId;
            ItemId = itemId;
            DistributionTradeId = distributionTradeId;
            MainDistributionOrderId = mainDistributionOrderId;
            SubDistributionOrderId = subDistributionOrderId;
            // Data has no MaxLength attribute, unlike the id strings above, so the payload text is
            // not length-limited by this class.
            CallBackType = callBackType;
            Data = data;
            // The time comes from the caller. Nothing here stamps it, so records built with the
            // same value share the same CreateTime.
            CreateTime = createTime;
        }
    }
}
