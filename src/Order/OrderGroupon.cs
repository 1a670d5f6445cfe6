/*
 * Links a total order to a group-buy activity and to the user's participation in that group buy,
 * and keeps the activity name as a stored string. Rows are indexed by total order and activity id.
 * The type implements neither ISoftDelete nor IMultiTenant, so ABP's automatic filters do not
 * apply.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Entities;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Order
{
    /// <summary>
    /// 订单拼团
    /// </summary>

    [Index(nameof(TotalOrderId))]
    [Index(nameof(GrouponId))]
    public class OrderGroupon : Entity<Guid>
    {
        /// <summary>
        /// 总订单Id
        /// </summary>
        public Guid TotalOrderId { get; internal set; }

        /// <summary>
        /// 拼团用户活动Id
        /// </summary>
        public Guid UserGrouponId { get; internal set; }

        /// <summary>
        /// 拼团活动Id
        /// </summary>
        public Guid GrouponId { get; internal set; }

        /// <summary>
        /// 拼团活动名称
        /// </summary>
        [MaxLength(200)]
        public string GrouponName { get; internal set; }

        /// <summary>
        /// EF Core uses this to create instances from rows, while the public constructor copies its
        /// four values unchanged.
        /// </summary>
        protected OrderGroupon() { }

        public OrderGroupon(Guid id
            , Guid totalOrderId
            , Guid userGrouponId
            , Guid grouponId
            , string grouponName
        ) : base(id)
        {
            TotalOrderId = totalOrderId;
            UserGrouponId = userGrouponId;
            GrouponId = grouponId;
            GrouponName = grouponName;
        }
    }
}
