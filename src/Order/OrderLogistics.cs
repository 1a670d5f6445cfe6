/*
 * Records one shipment for an order: the carrier's id, name and code, the tracking number,
 * free-form tracking information and when the record was made. Non-unique indexes on TenantId,
 * SiteCode and OrderId support lookups by tenant, site and order. Setters other than TenantId and
 * IsDeleted are internal, so only code in this assembly can change shipment data after
 * construction.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.Order
{
    /// <summary>
    /// Each [Index] attribute makes EF Core create a separate non-unique database index on that one
    /// column.
    /// </summary>
    [Index(nameof(TenantId))]
    [Index(nameof(SiteCode))]
    [Index(nameof(OrderId))]
    public class OrderLogistics : Entity<Guid>, ISoftDelete, IMultiTenant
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
        /// MaxLength(50) sets the SiteCode column size when EF Core builds the schema, and it is
        /// also checked by data-annotation validation.
        /// </summary>
        [MaxLength(50)]
        public string SiteCode { get; internal set; }
        /// <summary>
        /// 订单Id
        /// </summary>
        public Guid OrderId { get; internal set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        [MaxLength(32)]
        public string OrderNo { get; internal set; }
        /// <summary>
        /// 物流公司ID
        /// </summary>
        public Guid LogisticsId { get; internal set; }
        /// <summary>
        /// 物流公司名称
        /// </summary>
        [MaxLength(200)]
        public string LogisticsName { get; internal set; }
        /// <summary>
        /// 物流公司编码
        /// </summary>
        [MaxLength(50)]
        public string LogisticsCode { get; internal set; }
        /// <summary>
        /// 物流编号
        /// </summary>
        public string LogisticsNo { get; internal set; }
        /// <summary>
        /// 物流信息
        /// </summary>
        public string LogisticsInfo { get; internal set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; internal set; }
        /// <summary>
        /// 记录状态
        /// </summary>
        public bool IsDeleted { get; set; }
        /// <summary>
        /// The protected constructor is used by EF Core to load rows.
        /// </summary>
        protected OrderLogistics()
        {

        }

        /// <summary>
        /// TenantId and IsDeleted are not parameters. IsDeleted starts false, so a new shipment
        /// passes ABP's soft-delete filter, and TenantId keeps whatever is assigned separately.
        /// </summary>
        public OrderLogistics(
            Guid id,
            Guid siteId,
            string siteCode,
            Guid orderId,
            string orderNo,
            Guid logisticsId,
            string logisticsName,
            string logisticsCode,
            string logisticsNo,
            string logisticsInfo) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            OrderId = orderId;
            OrderNo = orderNo;
            LogisticsId = logisticsId;
            LogisticsName = logisticsName;
            LogisticsCode = logisticsCode;
            LogisticsNo = logisticsNo;
            LogisticsInfo = logisticsInfo;
            // DateTime.Now reads the server's local clock when the object is built, not when the
            // row is saved, and gives a DateTimeKind.Local value.
            CreateTime = DateTime.Now;
        }
    }
}
