/*
 * Defines a tenant-scoped entity with a site id and code plus optional Name, Ico and Description,
 * all with public setters. It has no soft delete, no indexes and no length limits.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.Service
{
    public class Services : Entity<Guid>, IMultiTenant
    {
        public Guid? TenantId { get; set; }

        public Guid SiteId { get; set; }

        public string SiteCode { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string? Name { get; set; }

        public string? Ico { get; set; }

        public string? Description { get; set; }
    }
}
