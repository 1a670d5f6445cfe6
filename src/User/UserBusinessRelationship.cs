/*
 * Records a multi-tenant link between a user and a service user, with a business type, a status
 * and integer start and end dates. The entity has no Id of its own and is identified by the pair
 * of user ids.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.User
{
    /// <summary>
    /// 用户商务关系
    /// </summary>
    public class UserBusinessRelationship : Entity, IMultiTenant
    {
        /// <summary>
        /// Null for host-side rows; ABP's multi-tenancy filter uses it to limit queries to the
        /// current tenant.
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// 商务ID
        /// </summary>
        public Guid ServiceUserId { get; set; }

        /// <summary>
        /// 业务类型
        /// </summary>
        public BusinessType BusinessType { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public UserBusinessRelationshipStatus Status { get; set; }

        /// <summary>
        /// 服务开始日期
        /// </summary>
        public int ServiceStartDate { get; set; }

        /// <summary>
        /// 服务结束日期
        /// </summary>
        public int ServiceEndDate { get; set; }

        /// <summary>
        /// ABP treats these values, in this order, as the entity's identity. BusinessType and
        /// Status are not among them, so two records that differ only in those fields compare as
        /// the same entity.
        /// </summary>
        public override object[] GetKeys()
        {
            return new object[]
            {
                UserId,ServiceUserId
            };
        }
    }
}
