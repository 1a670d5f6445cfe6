/*
 * Records an equity card exchange or purchase made through a mobile number. It keeps snapshot
 * copies of the user, card and inviter names, the exchange status, the paid amount and a link to
 * the resulting purchase record. ABP supplies tenant filtering and soft deletion. Most business
 * fields have internal setters, so outside the assembly they change only through SetUserId,
 * SetStatus and SetRecordId. These methods return the entity, so calls chain, as in
 * exchange.SetUserId(id).SetStatus(status).
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Properties.Marketings;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 卡权益-兑换记录
    /// </summary>
    public class EquityCardExchange : Entity<Guid>, IMultiTenant, ISoftDelete
    {
        /// <summary>
        /// 租户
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
        /// 手机号
        /// </summary>
        [RegularExpression(@"^1[3456789]\d{9}$", ErrorMessage = "{0}格式不正确")]
        [MaxLength(CommonConsts.TWENTY)]
        public string Mobile { get; internal set; }

        /// <summary>
        /// 用户ID（仅作记录）
        /// </summary>
        public Guid? UserId { get; internal set; }

        /// <summary>
        /// 用户名（仅作记录）
        /// </summary>
        [MaxLength(CommonConsts.ONE_HUNDRED)]
        public string UserName { get; internal set; }

        /// <summary>
        /// 卡权益ID
        /// </summary>
        public Guid EquityCardId { get; internal set; }

        /// <summary>
        /// 卡权益名称（仅作记录）
        /// </summary>
        [MaxLength(CommonConsts.ZERO_FIFTY)]
        public string EquityCardName { get; internal set; }

        /// <summary>
        /// 邀请人ID
        /// </summary>
        public Guid? InviterId { get; internal set; }
        /// <summary>
        /// 邀请人名字（仅作记录）
        /// </summary>
        [MaxLength(CommonConsts.ONE_HUNDRED)]
        public string InviterName { get; internal set; }
        /// <summary>
        /// <see cref="EquityCardExchangeStatus"/>
        /// </summary>
        public EquityCardExchangeStatus Status { get; internal set; }


        /// <summary>
        /// 购买时间
        /// </summary>
        public DateTime? BuyDate { get; internal set; }

        /// <summary>
        /// 支付金额
        /// </summary>
        /// <remarks>0——零元购卡（兑换码）</remarks>
        [Column(TypeName = "decimal(18,2)")]
        public decimal PayAmount { get; internal set; }

        /// <summary>
        /// 购卡记录 Id
        /// </summary>
        public Guid? RecordId { get; set; }


        /// <summary>
        /// 是否已删除
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; internal set; } = DateTime.Now;

        /// <summary>
        /// Parameterless constructor for EF Core materialization.
        /// </summary>
        protected EquityCardExchange()
        {

        }

        /// <summary>
        /// Assigns each argument directly. The Mobile pattern requires 11 digits, a first digit of
        /// 1 and a second digit from 3 to 9, so 13812345678 passes and 12812345678 fails. That
        /// pattern is not checked here and applies only where DataAnnotations validation runs.
        /// CreateTime is not a parameter and keeps the DateTime.Now taken at construction.
        /// </summary>
        internal EquityCardExchange(
            Guid id,
            Guid siteId,
            string siteCode,
            string mobile,
            Guid? userId,
            string userName,
            Guid equityCardId,
            string equityCardName,
            Guid? inviterId,
            string inviterName,
            EquityCardExchangeStatus status,
            DateTime? buyDate,
            decimal payAmount,
            Guid? recordId) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            Mobile = mobile;
            UserId = userId;
            UserName = userName;
            EquityCardId = equityCardId;
            EquityCardName = equityCardName;
            InviterId = inviterId;
            InviterName = inviterName;
            Status = status;
            BuyDate = buyDate;
            // The amount is mapped to a decimal(18,2) column, so it is stored with two decimal
            // places, such as 19.90.
            PayAmount = payAmount;
            RecordId = recordId;
        }
        /// <summary>
        /// Null is accepted and clears the user link. Returns this for chaining.
        /// </summary>
        public EquityCardExchange SetUserId(Guid? userId)
        {
            UserId = userId;
            return this;
        }
        /// <summary>
        /// Overwrites the status with no transition check, so any status can follow any other.
        /// Returns this for chaining.
        /// </summary>
        public EquityCardExchange SetStatus(EquityCardExchangeStatus status)
        {
            Status = status;
            return this;
        }
        /// <summary>
        /// Performs the same assignment that the public RecordId setter allows, and returns this
        /// for chaining.
        /// </summary>
        public EquityCardExchange SetRecordId(Guid? recordId)
        {
            RecordId = recordId;
            return this;
        }
    }
}
