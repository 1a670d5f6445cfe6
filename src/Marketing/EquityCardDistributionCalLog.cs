/*
 * Records the outcome of a card distribution-commission calculation started by a total-order
 * callback. Each row links the message-stream message, the buyer, the order, the card purchase
 * record and the first- and second-level inviters. It implements IMultiTenant but not ISoftDelete,
 * so rows are filtered by tenant and have no IsDeleted flag. The internal constructor sets every
 * field, including CreateTime, which comes from the caller rather than the clock.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Properties.Marketings;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 总订单回调处理卡分佣日志
    /// </summary>
    public class EquityCardDistributionCalLog:Entity<Guid> , IMultiTenant
    {
        /// <summary>
        /// Tenant owner read by ABP's data filter. The constructor leaves it unset.
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// 站点 ID
        /// </summary>
        public Guid SiteId { get; internal set; }
        /// <summary>
        /// 站点编码
        /// </summary>
        [MaxLength(CommonConsts.ZERO_FIFTY)]
        public string SiteCode { get; internal set; }
        /// <summary>
        /// 消息流消息Id
        /// </summary>
        [MaxLength(CommonConsts.ZERO_FIFTY)]
        public string StreamMessageId { get; internal set; }

        /// <summary>
        /// 用户id
        /// </summary>
        public Guid UserId { get; internal set; }

        /// <summary>
        /// 订单No
        /// </summary>
        [MaxLength(CommonConsts.ZERO_FIFTY)]
        public string OrderNo { get; internal set; }
     
        /// <summary>
        /// 购卡记录Id
        /// </summary>
        public Guid RecordId { get; internal set; }
        /// <summary>
        /// 一级邀请人Id
        /// </summary>
        public Guid FirstInvitedId { get; internal set; }
        /// <summary>
        /// 二级邀请人Id
        /// </summary>
        public Guid SecondInvitedId { get; internal set; }
  
        /// <summary>
        /// <see cref="TotalOrderCallbackStatus"/>
        /// </summary>
        public TotalOrderCallbackStatus CalStatus { get; internal set; }
        /// <summary>
        /// 描述
        /// </summary>
        [MaxLength(CommonConsts.ONE_HUNDRED)]
        public string CalMessage { get; internal set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// Parameterless constructor for EF Core materialization. It sets no fields.
        /// </summary>
        protected EquityCardDistributionCalLog() { }
        /// <summary>
        /// Stores createTime exactly as the caller passes it. CalStatus and CalMessage carry the
        /// result, and CalMessage is bounded by CommonConsts.ONE_HUNDRED.
        /// </summary>
        internal EquityCardDistributionCalLog(
          Guid id,
          Guid siteId, 
          string siteCode,
          string streamMessageId,
          Guid userId,
          string orderNo,
          Guid recordId,
          Guid firstInvitedId,
          Guid secondInvitedId,
          TotalOrderCallbackStatus calStatus,
          string calMessage,
          DateTime createTime) : base(id)
        {

            SiteId = siteId;
            SiteCode = siteCode;
            StreamMessageId = streamMessageId;
            UserId = userId;
            OrderNo = orderNo;
            RecordId = recordId;
            // Both inviter ids are non-nullable Guids. An absent inviter therefore cannot be null
            // here and has to arrive as some Guid value, such as Guid.Empty.
            FirstInvitedId = firstInvitedId;
            SecondInvitedId = secondInvitedId;
            CalStatus = calStatus;
            CalMessage = calMessage;
            CreateTime = createTime;
        }
    }
}
