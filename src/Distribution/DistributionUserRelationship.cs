/*
 * Records one inviter–invitee link between two users on a site, holding both names, the layer
 * number, whether the invitee is already a distributor and the relationship status. CreateDate
 * falls back to the local time at construction because the constructor does not set it. Only
 * IsBuyCard and Status have public setters. The constructor is internal, so new links can only be
 * created from inside this assembly.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Distribution
{
    /// <summary>
    /// 分销用户对应关系
    /// </summary>
    public class DistributionUserRelationship : Entity<Guid>, IMultiTenant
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
        /// 站点识别码
        /// </summary>
        [MaxLength(50)]
        public string SiteCode { get; internal set; }

        /// <summary>
        /// 用户Id
        /// </summary>
        public Guid UserId { get; internal set; }

        /// <summary>
        /// 用户姓名
        /// </summary>
        [MaxLength(200)]
        public string UserName { get; internal set; }

        /// <summary>
        /// 邀请人Id
        /// </summary>
        public Guid InviterId { get; internal set; }

        /// <summary>
        /// 邀请人姓名
        /// </summary>
        [MaxLength(200)]
        public string InviterName { get; internal set; }

        /// <summary>
        /// 第几层
        /// </summary>
        public int Layer { get; internal set; }

        /// <summary>
        /// 是否已经是分销商
        /// </summary>
        public bool IsBuyCard { get;  set; }

        /// <summary>
        /// 关系状态
        /// </summary>

        public EquityCardDistributionUserRelationshipStatus Status { get;  set; }
        /// <summary>
        /// 成为下线的时间
        /// </summary>
        public DateTime CreateDate { get; internal set; } = DateTime.Now;

        /// <summary>
        /// Used by the ORM to materialize rows.
        /// </summary>
        protected DistributionUserRelationship()
        { }

        /// <summary>
        /// Assigns the given values; TenantId is not among them, and CreateDate keeps its
        /// initializer value, the moment the object was constructed.
        /// </summary>
        internal DistributionUserRelationship
        (
            Guid id,
            Guid siteId,
            string siteCode,
            Guid userId,
            string userName,
            Guid inviterId,
            string inviterName,
            int layer,
            bool isBuyCard,
            EquityCardDistributionUserRelationshipStatus status
        ) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            UserId = userId;
            UserName = userName;
            InviterId = inviterId;
            InviterName = inviterName;
            Layer = layer;
            IsBuyCard = isBuyCard;
            Status = status;
        }
    }
}
