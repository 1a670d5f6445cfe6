/*
 * Stores an invitation link between a user and an inviter. It copies in both names and records the
 * layer of the link, whether the user has bought a card, and a relationship status. Rows are
 * tenant-filtered by ABP but are not soft-deleted. IsBuyCard and Status have public setters and
 * can change after creation. The identity fields and Layer are fixed by the internal constructor.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Properties.Marketings;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 用户分销关系表
    /// </summary>
    public class EquityCardDistributionUserRelationship : Entity<Guid> , IMultiTenant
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
        /// 用户Id
        /// </summary>
        public Guid UserId { get; internal set; }

        /// <summary>
        /// 用户名称
        /// </summary>
        [MaxLength(CommonConsts.TWO_HUNDRED)]
        public string UserName { get; internal set; }
        /// <summary>
        /// 邀请人Id
        /// </summary>
        public Guid InviterId { get; internal set; }

        /// <summary>
        /// 邀请人名称
        /// </summary>
        [MaxLength(CommonConsts.TWO_HUNDRED)]
        public string InviterName { get; internal set; }
        /// <summary>
        /// 左右下线的层级关系类型：1级 2级
        /// </summary>
        public int Layer { get; internal set; }
        /// <summary>
        /// 是否购卡了
        /// </summary>
        public bool IsBuyCard { get; set; }
        /// <summary>
        /// <see cref="EquityCardDistributionUserRelationshipStatus"/>
        /// </summary>
        public EquityCardDistributionUserRelationshipStatus  Status { get; set; }

        /// <summary>
        /// 邀请时间
        /// </summary>
        public DateTime CreateDate { get; internal set; } = DateTime.Now;
        
        /// <summary>
        /// Parameterless constructor for EF Core materialization.
        /// </summary>
        protected EquityCardDistributionUserRelationship() { }
        /// <summary>
        /// Assigns its arguments without checking Layer, so a value other than 1 or 2 is stored as
        /// given. CreateDate is not a parameter. It keeps the DateTime.Now value taken when the
        /// object is built.
        /// </summary>
        internal EquityCardDistributionUserRelationship(
          Guid id,
          Guid siteId,
          string siteCode,
          Guid userId,
          string userName,
          Guid inviterId,
          string inviterName,
          int  layer, 
          bool isBuyCard,
          EquityCardDistributionUserRelationshipStatus status) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            UserId = userId;
            UserName = userName;
            InviterId = inviterId;
            InviterName = inviterName;
            Layer = layer;
            // This is only the initial value. The public setter lets other code update it later.
            IsBuyCard = isBuyCard;
            Status = status;
        
        }
    }
}
