/*
 * Records a user's purchase or redemption of an equity card. It holds the user and UnionId, the
 * card, the order number, a validity window, a copy of the rights config and a remark. ABP
 * supplies tenant filtering and soft deletion. The constructor routes validity, config and remark
 * through the public setters, so the rule in SetValidityTime also holds for new records. Each
 * setter returns the entity, so calls can be chained.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Properties.Marketings;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 卡权益-购买记录
    /// </summary>
    public class EquityCardRecords : Entity<Guid>, IMultiTenant, ISoftDelete
    {
        /// <summary>
        /// 租户
        /// </summary>
        public Guid? TenantId { get; set; }
        /// <summary>
        /// 站点ID
        /// </summary>
        public Guid SiteId { get; internal set; }
        /// <summary>
        /// 站点编码
        /// </summary>
        public string SiteCode { get; internal set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        public Guid UserId { get; internal set; }
        /// <summary>
        /// 用户名称
        /// </summary>
        public string UserName { get; internal set; }
        /// <summary>
        /// 小程序的用户唯一标识
        /// </summary>
        public string UnionId { get; internal set; }
        /// <summary>
        /// 卡权益ID
        /// </summary>
        public Guid EquityCardId { get; internal set; }
       
        /// <summary>
        /// 卡权益名称
        /// </summary>
        public string EquityCardName { get; internal set; }
        /// <summary>
        /// 购买/兑换日期
        /// </summary>
        public DateTime CreateDate { get; internal set; } = DateTime.Now;
        /// <summary>
        /// 有效期开始时间
        /// </summary>       
        public DateTime ValidityStartTime { get; internal set; }
        /// <summary>
        /// 有效期结束时间
        /// </summary>
        public DateTime ValidityEndTime { get; internal set; }
        /// <summary>
        /// 权益配置
        /// </summary>
        public string Config { get; internal set; }
        /// <summary>
        /// 备注（购买成功/原兑换码购买时为空；过期未购买退款情况下会显示“过期未购买退款”）
        /// </summary>
        public string Remark { get; internal set; }
        /// <summary>
        /// 订单号
        /// </summary>
        [MaxLength(CommonConsts.THIRTY_TWO)]
        public string OrderNo { get; internal set; }
        /// <summary>
        /// Soft-delete flag. ABP sets it on delete and filters out rows where it is true.
        /// </summary>
        public bool IsDeleted { get; set; }

        protected EquityCardRecords()
        {

        }

        /// <summary>
        /// OrderNo and the identity fields are assigned before SetValidityTime runs. If the
        /// validity check throws, construction fails and no record is produced. UnionId is assigned
        /// last, after the setters.
        /// </summary>
        internal EquityCardRecords(
            Guid id,
            Guid siteId,
            string siteCode,
            Guid userId,
            string userName,
            Guid equityCardId,
            string equityCardName,
            DateTime validityStartTime, 
            DateTime validityEndTime,
            string config,
            string remark,
            string orderNo,
            string unionId) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            UserId = userId;
            UserName = userName;
            EquityCardId = equityCardId;
            EquityCardName = equityCardName;
            OrderNo = orderNo;
            // For example, a start of 10:00 with an end of 09:00 on the same day throws
            // ArgumentException here.
            SetValidityTime(validityStartTime, validityEndTime);
            SetConfig(config);
            SetRemark(remark);
            UnionId = unionId;
        }

        public EquityCardRecords SetValidityTime(DateTime validityStartTime, DateTime validityEndTime)
        {
            // The check uses >=, so a zero-length window where start equals end is rejected, as
            // well as a reversed one. Nothing is assigned unless the check passes, so a failed
            // call leaves both times unchanged.
            if(validityStartTime >= validityEndTime)
            {
                throw new ArgumentException("validityStartTime必须早于validityEndTime");
            }
            ValidityStartTime = validityStartTime;
            ValidityEndTime = validityEndTime;
            return this;
        }
        /// <summary>
        /// No checks are made, so null or empty remarks are stored as given.
        /// </summary>
        public EquityCardRecords SetRemark(string remark)
        {
            Remark = remark;
            return this;
        }
        public EquityCardRecords SetConfig(string config)
        {
            Config = config;
            return this;
        }
    }
}
