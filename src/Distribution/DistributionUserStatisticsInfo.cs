/*
 * Keeps per-user distribution totals for a site: users invited, invited users who completed a
 * purchase, invited users whose order is still in progress (ordered but unpaid), and total income
 * split into goods income and insurance income. Counts are ints, and amounts are decimals stored
 * with two fractional digits. All counters have internal setters, so code outside this assembly
 * can read them but not change them. The record is tenant-scoped, soft-deletable and identified by
 * UserId through GetKeys.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.Distribution
{
    /// <summary>
    /// Derives from the keyless Entity base, so its identity comes from GetKeys rather than from an
    /// Id property.
    /// </summary>
    public class DistributionUserStatisticsInfo : Entity, IMultiTenant, ISoftDelete
    {
        /// <summary>
        /// 租户Id
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// 站点Id
        /// </summary>
        public Guid SiteId { get; internal set; }

        /// <summary>
        /// 站点识别码
        /// </summary>
        [MaxLength(50)]
        public string SiteCode { get; internal set; }

        /// <summary>
        /// 用户Id
        /// </summary>
        public Guid UserId { get; internal set; }

        /// <summary>
        /// 总邀请数量
        /// </summary>
        public int TotalInvitedCount { get; internal set; }

        /// <summary>
        /// 总购买成功的数量
        /// </summary>
        public int TotalSuccessInvitedCount { get; internal set; }

        /// <summary>
        /// 正在交易的数量
        /// 目前是下单还没有支付的用户数量
        /// </summary>
        public int TotalTransInvitedCount { get; internal set; }

        /// <summary>
        /// 总收入
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal TotalIncome { get; internal set; }

        /// <summary>
        /// 商品总收入
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal TotalGoodsIncome { get; internal set; }

        /// <summary>
        /// 保险总收入
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal TotalInsuranceIncome { get; internal set; }

        /// <summary>
        /// 是否删除
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Returns the user Id as the only key value, making each statistics row addressable by
        /// user.
        /// </summary>
        public override object?[] GetKeys()
        {
            return new object[] { UserId };
        }

        /// <summary>
        /// For the ORM only.
        /// </summary>
        protected DistributionUserStatisticsInfo() { }

        /// <summary>
        /// Takes the starting counts and amounts as given, with no range checks, so a new row can
        /// start from zero or from totals already accumulated elsewhere.
        /// </summary>
        public DistributionUserStatisticsInfo
        (
            Guid? tenantId,
            Guid siteId,
            string siteCode,
            Guid userId,
            int totalInvitedCount,
            int totalSuccessInvitedCount,
            int totalTransInvitedCount,
            decimal totalIncome,
            decimal totalGoodsIncome,
            decimal totalInsuranceIncome,
            bool isDeleted
        )
        {
            TenantId = tenantId;
            SiteId = siteId;
            SiteCode = siteCode;
            UserId = userId;
            TotalInvitedCount = totalInvitedCount;
            TotalSuccessInvitedCount = totalSuccessInvitedCount;
            TotalTransInvitedCount = totalTransInvitedCount;
            TotalIncome = totalIncome;
            TotalGoodsIncome = totalGoodsIncome;
            TotalInsuranceIncome = totalInsuranceIncome;
            IsDeleted = isDeleted;
        }
    }
}
