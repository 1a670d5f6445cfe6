/*
 * Holds one commission line of the distribution scheme. Each line is tied to an order goods record
 * and to a distributor, and carries an amount, a percentage, a layer and a settlement status. The
 * entity is soft-deletable and tenant-scoped through the ABP interfaces, so ABP data filters hide
 * deleted rows and other tenants' rows from queries. The internal constructor stores its values as
 * given, and the range and enum checks sit only in the fluent Set methods, each of which returns
 * the same instance so calls can be chained.
 */
using System;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Distribution
{
    public class DistributionCommission : Entity<Guid>, ISoftDelete, IMultiTenant
    {
        /// <summary>
        /// Filled by ABP multi-tenancy and used by the tenant data filter; null marks a host-side
        /// row.
        /// </summary>
        public Guid? TenantId { get; set; }
        /// <summary>
        /// 订单商品Id
        /// </summary>
        public Guid OrderGoodsId { get; internal set; }
        /// <summary>
        /// 分销商名称
        /// </summary>
        public string DistributionName { get; internal set; }
        /// <summary>
        /// 分销商Id
        /// </summary>
        public Guid? DistributionUserId { get; internal set; }
        /// <summary>
        /// 佣金
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal Commission { get; internal set; }
        /// <summary>
        /// 比例
        /// </summary>
        public float Percent { get; set; }
        /// <summary>
        /// 层级
        /// </summary>
        public int Layer { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public ShopCommissionStatus Status { get; internal set; }

        /// <summary>
        /// When the repository deletes this entity, ABP's soft delete sets this flag instead of
        /// removing the row.
        /// </summary>
        public bool IsDeleted { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; internal set; } = DateTime.Now;
        
        /// <summary>
        /// Parameterless constructor for the ORM to materialize rows; CreateTime's initializer
        /// still runs here before stored values are loaded.
        /// </summary>
        protected DistributionCommission()
        {
        }

        /// <summary>
        /// Assigns every field directly, so a layer of 3 or a percent of 150 is accepted here; the
        /// Set methods below are where those limits apply.
        /// </summary>
        internal DistributionCommission(Guid id, Guid orderGoodsId,string distributionName, Guid? distributionUserId, decimal commission, float percent, int layer,ShopCommissionStatus status) :
            base(id)
        {
            OrderGoodsId = orderGoodsId;
            DistributionName= distributionName;
            DistributionUserId = distributionUserId;
            Commission = commission;
            Percent = percent;
            Layer = layer;
            Status = status;
        }

        public DistributionCommission SetOrderGoodsId(Guid orderGoodsId)
        {
            OrderGoodsId = orderGoodsId;
            return this;
        }
        public DistributionCommission SetDistributionName(string distributionName)
        {
            DistributionName = distributionName;
            return this;
        }
        public DistributionCommission SetDistributionUserId(Guid? distributionUserId)
        {
            DistributionUserId = distributionUserId;
            return this;
        }
        public DistributionCommission SetCommission(decimal commission)
        {
            // Rejects a negative commission with an ArgumentException; there is no upper bound
            // other than the largest decimal.
            Volo.Abp.Check.Range(commission, nameof(commission), 0);

            Commission = commission;
            return this;
        }

        public DistributionCommission SetPercent(float percent)
        {
            // Both ends of 0 to 100 are allowed, so 12.5 and 100 pass and 100.5 throws.
            Volo.Abp.Check.Range(percent, nameof(percent), 0, 100);
            Percent = percent;
            return this;
        }

        public DistributionCommission SetLayer(int layer)
        {
            // Only layers 1 and 2 pass; 0 or 3 throws an ArgumentException.
            Volo.Abp.Check.Range(layer, nameof(layer), 1, 2);
            Layer = layer;
            return this;
        }
        /// <summary>
        /// 佣金状态
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        /// <exception cref="UserFriendlyException"></exception>
        public DistributionCommission SetStatus(ShopCommissionStatus status)
        {
            // IsDefined rejects an integer cast to the enum that matches no declared member, such
            // as (ShopCommissionStatus)99, and raises the user-facing error instead.
            if (!System.Enum.IsDefined(typeof(ShopCommissionStatus), status))
            {
                throw new UserFriendlyException("佣金结算状态不正确");
            }
            Status = status;
            return this;
        }
    }
}
