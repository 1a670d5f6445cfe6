/*
 * Stores a member's subscription to a notice about a goods item. It holds a contact number, the
 * goods id and name, when the subscription was made, and when the notice was sent. Unlike the
 * other marketing entities, its properties have public setters and it has no site or channel
 * fields. Lookups are indexed by tenant, user and goods.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 营销记录
    /// </summary>
    [Index(nameof(TenantId))]
    [Index(nameof(UserId))]
    [Index(nameof(GoodsId))]
    public class MarketingNoticeLog : Entity<Guid>, IMultiTenant
    {
        public Guid? TenantId { get; set; }

        /// <summary>
        /// 会员id
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// 联系方式
        /// </summary>
        [MaxLength(100)]
        public string PhoneNum { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public Guid GoodsId { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        [MaxLength(200)]
        public string GoodsName { get; set; }

        /// <summary>
        /// 预约时间
        /// </summary>
        public DateTime SubscribeTime { get; set; }


        /// <summary>
        /// 发送时间
        /// </summary>
        public DateTime? SendTime { get; set; }


        /// <summary>
        /// 由Selsect方法直接加载的DTO请使用该构造器
        /// </summary>
        protected MarketingNoticeLog()
        {
        }

        /// <summary>
        /// SendTime is nullable, so a row can be created by passing null before any notice goes
        /// out. Any code can fill it in later through the public setter.
        /// </summary>
        public MarketingNoticeLog(Guid id, Guid userId, string phoneNum, Guid goodsId,
            string goodsName, DateTime subscribeTime, DateTime? sendTime) : base(id)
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
