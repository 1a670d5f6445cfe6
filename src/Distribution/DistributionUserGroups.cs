/*
 * Records a user's membership in a distribution group on a site, with the membership date, enable
 * status, review status and an optional inviter. DistributionGroupsUserManager creates it with
 * empty Guids for site, user and group and then fills SiteId, SiteCode and UserId through its own
 * methods. GroupId and the inviter fields are set later by that manager's update calls. SetStatus
 * and SetReviewStatus return the same instance so calls can be chained.
 */
using System;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Common.Enum;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Distribution
{
    /// <summary>
    /// 分销用户分组归属
    /// </summary>
    public class DistributionUserGroups : Entity<Guid>, IMultiTenant, ISoftDelete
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
        public string SiteCode { get; internal set; }

        /// <summary>
        /// 用户Id
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// 分销商分组Id
        /// </summary>
        public Guid GroupId { get; set; }

        /// <summary>
        /// 归属日期
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public Status Status { get; set; }

        /// <summary>
        /// 审核状态
        /// </summary>
        public ReviewStatus ReviewStatus { get; set; }

        /// <summary>
        /// 邀请人Id
        /// </summary>
        public Guid? InviterId { get; set; }

        /// <summary>
        /// 邀请人姓名
        /// </summary>
        public string? InviterName { get; set; }

        /// <summary>
        /// Soft-delete flag; with ABP's default filter a soft-deleted membership is excluded from
        /// queries, including the manager's check for an existing membership of the user.
        /// </summary>
        public bool IsDeleted { get; set; }

        protected DistributionUserGroups()
        { }

        /// <summary>
        /// Assigns all values as given; the manager passes Status.Enable and
        /// ReviewStatus.AwaitingAudit as the starting state.
        /// </summary>
        public DistributionUserGroups
        (
            Guid id,
            Guid? tenantId,
            Guid siteId,
            string siteCode,
            Guid userId,
            Guid groupId,
            DateTime createDate,
            Status status,
            ReviewStatus reviewStatus,
            Guid? inviterId,
            string? inviterName,
            bool isDeleted
        ) : base(id)
        {
            TenantId = tenantId;
            SiteId = siteId;
            SiteCode = siteCode;
            UserId = userId;
            GroupId = groupId;
            CreateDate = createDate;
            IsDeleted = isDeleted;
            Status = status;
            ReviewStatus = reviewStatus;
            InviterId = inviterId;
            InviterName = inviterName;
        }


        /// <summary>
        /// Sets the status without checking the enum value and returns this instance so it can be
        /// chained with SetReviewStatus.
        /// </summary>
        public DistributionUserGroups SetStatus(Status status)
        {
            Status = status;
            return this;
        }

        /// <summary>
        /// Same chaining pattern for the review status; nothing here restricts which review
        /// transitions are allowed.
        /// </summary>
        public DistributionUserGroups SetReviewStatus(ReviewStatus reviewStatus)
        {
            ReviewStatus = reviewStatus;
            return this;
        }
    }
}
