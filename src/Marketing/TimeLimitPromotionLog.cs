/*
 * Records a user's reservation for a promoted goods item, with the phone number and goods name
 * copied in and a send time that may be null. All properties have public setters. The entity is
 * tenant-scoped but not soft-deletable.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 预约日志
    /// 限时促销预约记录
    /// </summary>
    public class TimeLimitPromotionLog : Entity<Guid>, IMultiTenant
    {
        public Guid? TenantId { get; set; }
        /// <summary>
        /// 用户Id
        /// </summary>
        public Guid UserId { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        [MaxLength(30)]
        public String PhoneNum { get; set; }
        /// <summary>
        /// 商品Id
        /// </summary>
        public Guid GoodsId { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        [MaxLength(200)]
        public String GoodsName { get; set; }
        /// <summary>
        /// 预约时间
        /// </summary>
        public DateTime SubscribeTime { get; set; }
        /// <summary>
        /// 发送时间
        /// </summary>
        public DateTime? SendTime { get; set; }
        protected TimeLimitPromotionLog()
        {

        }

        /// <summary>
        /// SendTime may be passed as null, so a reservation can be recorded before any send time
        /// exists.
        /// </summary>
        public TimeLimitPromotionLog(Guid id, Guid userId,
            string phoneNum,
            Guid goodsId,
            string goodsName,
            DateTime subscribeTime,
            DateTime? sendTime) : base(id)
        {
            UserId = userId;
            PhoneNum = phoneNum;
            GoodsId = goodsId;
            GoodsName = goodsName;
            SubscribeTime = subscribeTime;
            SendTime = sendTime;
        }
    }
}
