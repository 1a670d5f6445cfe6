/*
 * Defines a soft-deletable, tenant-scoped rule for a site, with a name, synopsis, Days count, Sort
 * value, IsLoop flag and SignInPrizeConfig text. Unlike the other entities here, it declares no
 * Index attributes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.Service
{
    public class SignInRules : Entity<Guid>, ISoftDelete, IMultiTenant
    {
        public Guid? TenantId { get; set; }

        public bool IsDeleted { get; set; }

        public Guid SiteId { get; internal set; }

        [MaxLength(50)]
        public string SiteCode { get; internal set; }

        [MaxLength(200)]
        public string Name { get; internal set; }

        [MaxLength(500)]
        public string Synopsis { get; internal set; }

        /// <summary>
        /// Range declares a non-negative value for validation; the constructor does not enforce it.
        /// </summary>
        [Range(0, int.MaxValue)]
        public int Days { get; internal set; }

        /// <summary>
        /// Has no MaxLength, so the column takes the provider's default length; the text is stored
        /// as given and not parsed here.
        /// </summary>
        public string SignInPrizeConfig { get; internal set; }

        /// <summary>
        /// Sort has the same validation-only range as Days.
        /// </summary>
        [Range(0, int.MaxValue)]
        public int Sort { get; internal set; }

        public bool IsLoop { get; internal set; }

        /// <summary>
        /// Protected parameterless constructor for EF Core.
        /// </summary>
        protected SignInRules() { }
        /// <summary>
        /// Internal constructor that copies each argument to its property; TenantId stays null and
        /// IsDeleted false.
        /// </summary>
        internal SignInRules(Guid id, Guid siteId, string siteCode, string name, string synopsis, int days, string signInPrizeConfig, int sort, bool isLoop) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            Name = name;
            Synopsis = synopsis;
            Days = days;
            SignInPrizeConfig = signInPrizeConfig;
            Sort = sort;
            IsLoop = isLoop;
        }
    }
}
