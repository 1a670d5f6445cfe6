/*
 * Holds a user's promotion or invitation code together with its status. The GetKeys override makes
 * UserId the entity's only key. Rows are tenant-filtered by ABP but are not soft-deleted.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Properties.Marketings;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 用户推广码，邀请码
    /// </summary>
    [Serializable]
    public class EquityCardDistributionUserCodes  : Entity,  IMultiTenant
    {
        public Guid? TenantId { get; set; }

        /// <summary>
        /// Id
        /// </summary>
        public Guid UserId { get; internal set; }

        /// <summary>
        /// 邀请码
        /// </summary>
        [MaxLength(CommonConsts.ZERO_FIFTY)]
        public string Code { get; internal set; }
        /// <summary>
        /// <see cref="Status"/>
        /// </summary>
        public Status Status { get; internal set; }

        /// <summary>
        /// The keyless Entity base leaves GetKeys to the subclass. Here the single key value is
        /// UserId, so ABP identifies each row by its user.
        /// </summary>
        public override object[] GetKeys()
        {
            return new object[] { UserId };
        }

        internal EquityCardDistributionUserCodes() { }
        /// <summary>
        /// Sets only the user, code and status, and leaves TenantId unset.
        /// </summary>
        internal EquityCardDistributionUserCodes( Guid userId, string code, Status status)
        {
            UserId = userId;
            Code = code;
            Status = status;
        }

    }
}
