/*
 * Defines a soft-deletable, tenant-scoped row that ties a user of a site to a SignInType and a
 * CreateTime. Every field except TenantId and IsDeleted is set by the internal constructor.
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
    /// EF Core adds one non-unique index per listed column, so one user can have many rows.
    /// </summary>
    [Index(nameof(TenantId))]
    [Index(nameof(SiteCode))]
    [Index(nameof(UserId))]
    public class SignIn : Entity<Guid>, ISoftDelete, IMultiTenant
    {
        public Guid? TenantId { get; set; }

        public bool IsDeleted { get; set; }

        public Guid SiteId { get; internal set; }

        [MaxLength(50)]
        public string SiteCode { get; internal set; }

        public Guid UserId { get; internal set; }

        public SignInType Type { get; internal set; }

        /// <summary>
        /// Holds whatever time the creator passed in; this class does not stamp it.
        /// </summary>
        public DateTime CreateTime { get; internal set; }

        /// <summary>
        /// Protected parameterless constructor for EF Core materialization.
        /// </summary>
        protected SignIn() { }
        /// <summary>
        /// Internal constructor that copies each argument to its property and passes id to the base
        /// entity.
        /// </summary>
        internal SignIn(Guid id, Guid siteId, string siteCode, Guid userId, SignInType type, DateTime createTime) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            UserId = userId;
            Type = type;
            CreateTime = createTime;
        }
    }
}
