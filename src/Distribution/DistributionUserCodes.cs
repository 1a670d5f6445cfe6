/*
 * Stores a distributor's share code, a string of at most 50 characters, together with a status and
 * tenant for one user. The class derives from the keyless Entity base and identifies itself by
 * UserId through GetKeys.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Distribution
{
    /// <summary>
    /// 分销商用户分享码
    /// </summary>
    public class DistributionUserCodes : Entity, IMultiTenant
    {
        /// <summary>
        /// 租户Id
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// 用户Id
        /// </summary>
        public Guid UserId { get; internal set; }

        /// <summary>
        /// 识别码
        /// </summary>

        [MaxLength(50)]
        public string Code { get; internal set; }

        public Status Status { get; internal set; }

        /// <summary>
        /// ABP identifies this entity by UserId alone, so key-based lookups use the user's Id
        /// rather than a generated Guid.
        /// </summary>
        public override object?[] GetKeys()
        {
            return new object[] { UserId };
        }

        /// <summary>
        /// Public, unlike the parameterless constructors of the other entities here, so any code
        /// can create an empty instance.
        /// </summary>
        public DistributionUserCodes()
        {
        }

        /// <summary>
        /// Assigns the four values as given; the 50-character limit on Code is only an annotation
        /// and is not checked here.
        /// </summary>
        public DistributionUserCodes(
            Guid? tenantId,
            Guid userId,
            string code,
            Status status)
        {
            TenantId = tenantId;
            UserId = userId;
            Code = code;
            Status = status;
        }
    }
}
