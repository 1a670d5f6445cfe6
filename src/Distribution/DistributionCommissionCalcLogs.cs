/*
 * Holds one record of a distribution commission calculation for an order: the buyer, the order and
 * optional goods, the order total, and up to two inviter Ids with the commission computed for
 * each. The three money amounts map to decimal(18,2) columns, so stored values keep two fractional
 * digits. The entity is tenant-scoped through IMultiTenant and keyed by a Guid passed to the base
 * Entity. Records are built through the public constructor, which takes every value at once; the
 * manager in this document supplies a fresh Guid and the current local time.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Distribution
{
    /// <summary>
    /// 分销佣金计算日志表
    /// </summary>
    public class DistributionCommissionCalcLogs : Entity<Guid>, IMultiTenant
    {
        /// <summary>
        /// 租户ID
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// 订单ID
        /// </summary>
        public Guid OrderId { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public Guid? GoodsId { get; set; }

        /// <summary>
        /// 总价格
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal TotalActualPrice { get; set; }

        /// <summary>
        /// 第一个分销ID
        /// </summary>
        public Guid? FirstInvitedId { get; set; }

        /// <summary>
        /// 第一个分销佣金
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal FirstCommission { get; set; }

        /// <summary>
        /// 第二个分销ID
        /// </summary>
        public Guid? SecondInvitedId { get; set; }

        /// <summary>
        /// 第二个分销佣金
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal SecondCommission { get; set; }

        /// <summary>
        /// 计算状态
        /// </summary>
        public ShopDistributionCommissionCalcStatus CalcStatus { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// Protected and parameterless so the ORM can materialize rows; application code uses the
        /// public constructor instead.
        /// </summary>
        protected DistributionCommissionCalcLogs()
        {
        }

        /// <summary>
        /// Copies each argument into its property unchanged with no checks here; the status check
        /// is done by the manager's SetCalcStatus after construction.
        /// </summary>
        public DistributionCommissionCalcLogs(
            Guid id,
            Guid userId,
            Guid orderId,
            Guid? goodsId,
            decimal totalActualPrice,
            Guid? firstInvitedId,
            decimal firstCommission,
            Guid? secondInvitedId,
            decimal secondCommission,
            ShopDistributionCommissionCalcStatus calcStatus,
            DateTime createTime) : base(id)
        {
            UserId = userId;
            OrderId = orderId;
            GoodsId = goodsId;
            TotalActualPrice = totalActualPrice;
            FirstInvitedId = firstInvitedId;
            FirstCommission = firstCommission;
            SecondInvitedId = secondInvitedId;
            SecondCommission = secondCommission;
            CalcStatus = calcStatus;
            CreateTime = createTime;
        }
    }
}
