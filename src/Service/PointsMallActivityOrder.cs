/*
 * Defines a soft-deletable, tenant-scoped row that links one site, activity, activity goods entry
 * and order by their Guids, with the site code stored alongside. Every field except TenantId and
 * IsDeleted is fixed by the internal constructor and can be changed only within the same assembly.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.Service
{
    /// <summary>
    /// Each Index attribute gives EF Core its own single-column, non-unique index, so several rows
    /// may share an OrderId.
    /// </summary>
    [Index(nameof(TenantId))]
    [Index(nameof(SiteCode))]
    [Index(nameof(ActivityId))]
    [Index(nameof(ActivityGoodsId))]
    [Index(nameof(OrderId))]
    public class PointsMallActivityOrder : Entity<Guid>, ISoftDelete, IMultiTenant
    {
        public Guid? TenantId { get; set; }

        public bool IsDeleted { get; set; }

        public Guid SiteId { get; internal set; }

        [MaxLength(50)]
        public string SiteCode { get; internal set; }

        public Guid ActivityId { get; internal set; }

        public Guid ActivityGoodsId { get; internal set; }

        public Guid OrderId { get; internal set; }


        /// <summary>
        /// Protected parameterless constructor, used by EF Core when loading rows.
        /// </summary>
        protected PointsMallActivityOrder() { }
        /// <summary>
        /// Internal, so code outside this assembly cannot create instances; TenantId stays null and
        /// IsDeleted false.
        /// </summary>
        internal PointsMallActivityOrder(Guid id, Guid siteId, string siteCode, Guid activityId, Guid activityGoodsId, Guid orderId) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            ActivityId = activityId;
            ActivityGoodsId = activityGoodsId;
            OrderId = orderId;
        }
    }
}
