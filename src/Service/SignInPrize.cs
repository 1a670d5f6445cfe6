/*
 * Defines a soft-deletable, tenant-scoped row that ties a prize of some SignInPrizeType and a
 * Count to a user, a sign-in id and a rule id. IsUsed and CreateTime are set at construction. Only
 * same-assembly code can change any field except TenantId and IsDeleted.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Service
{
    /// <summary>
    /// Five separate single-column indexes are created, one per Index attribute; none is unique.
    /// </summary>
    [Index(nameof(TenantId))]
    [Index(nameof(SiteCode))]
    [Index(nameof(SignInId))]
    [Index(nameof(UserId))]
    [Index(nameof(RuleId))]
    public class SignInPrize : Entity<Guid>, ISoftDelete, IMultiTenant
    {
        public Guid? TenantId { get; set; }

        public bool IsDeleted { get; set; }

        public Guid SiteId { get; internal set; }

        [MaxLength(50)]
        public string SiteCode { get; internal set; }

        public Guid SignInId { get; internal set; }

        public Guid UserId { get; internal set; }

        public Guid RuleId { get; internal set; }

        public SignInPrizeType PrizeType { get; internal set; }

        /// <summary>
        /// Range declares 0 to int.MaxValue for validation only; the constructor stores count
        /// unchecked.
        /// </summary>
        [Range(0, int.MaxValue)]
        public int Count { get; internal set; }

        /// <summary>
        /// Starts from the constructor's isUsed argument.
        /// </summary>
        public bool IsUsed { get; internal set; }

        public DateTime CreateTime { get; internal set; }

        /// <summary>
        /// Protected parameterless constructor for EF Core.
        /// </summary>
        protected SignInPrize() { }
        /// <summary>
        /// Internal constructor that assigns every argument to its property; TenantId stays null
        /// and IsDeleted false.
        /// </summary>
        internal SignInPrize(Guid id, Guid siteId, string siteCode, Guid signInId, Guid userId, Guid ruleId, SignInPrizeType prizeType, int count, bool isUsed, DateTime createTime) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            SignInId = signInId;
            UserId = userId;
            RuleId = ruleId;
            PrizeType = prizeType;
            Count = count;
            IsUsed = isUsed;
            CreateTime = createTime;
        }
    }
}
