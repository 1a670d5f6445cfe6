/*
 * Records the shipment details for one main and sub distribution order pair: the waybill number
 * and the carrier name and code. Each record is scoped to a site, a channel and a tenant. It
 * implements IMultiTenant but not ISoftDelete, so ABP filters it by tenant but not by a deleted
 * flag. All fields except TenantId are set only through the internal constructor. No method here
 * changes a record later, so ModifiedTime keeps the value it was built with.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.LinkedMall
{
    /// <summary>
    /// 邻里达物流记录
    /// </summary>
    public class LinkedMallLogistics : Entity<Guid>, IMultiTenant
    {
        /// <summary>
        /// 商城ID
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// 公司ID
        /// </summary>
        public Guid SiteId { get; internal set; }

        /// <summary>
        /// 公司编码
        /// </summary>
        [MaxLength(50)]
        public string SiteCode { get; internal set; }

        /// <summary>
        /// 企业ID
        /// </summary>
        public Guid ChannelId { get; internal set; }

        /// <summary>
        /// 企业code
        /// </summary>
        [MaxLength(50)]
        public string ChannelCode { get; internal set; }

        /// <summary>
        /// 主分销平台子订单号
        /// </summary>
        [MaxLength(200)]
        public string MainDistributionOrderId { get; internal set; }

        /// <summary>
        /// 子分销订单Id
        /// </summary>
        [MaxLength(200)]
        public string SubDistributionOrderId { get; internal set; }

        /// <summary>
        /// 运单号
        /// </summary>
        [MaxLength(200)]
        public string MailNo { get; internal set; }

        /// <summary>
        /// 物流公司名称
        /// </summary>
        [MaxLength(200)]
        public string LogisticsCompanyName { get; internal set; }

        /// <summary>
        /// 物流公司code
        /// </summary>
        [MaxLength(200)]
        public string CompanyCode { get; internal set; }

        /// <summary>
        /// 最近修改时间
        /// </summary>
        public DateTime ModifiedTime { get; internal set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; internal set; }

        /// <summary>
        /// Sets nothing. Every field stays at its default until assigned.
        /// </summary>
        protected LinkedMallLogistics() { }

        /// <summary>
        /// Copies every argument unchanged after passing the id to the base. TenantId is not a
        /// parameter, so it stays null unless set afterwards.
        /// </summary>
        internal LinkedMallLogistics(Guid id, Guid siteId, string siteCode, Guid channelId, string channelCode,
            string mainDistributionOrderId, string subDistributionOrderId, string mailNo, string logisticsCompanyName, string companyCode,
            DateTime modifiedTime, DateTime createTime) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            ChannelId = channelId;
            ChannelCode = channelCode;
            MainDistributionOrderId = mainDistributionOrderId;
            SubDistributionOrderId = subDistributionOrderId;
            MailNo = mailNo;
            LogisticsCompanyName = logisticsCompanyName;
            CompanyCode = companyCode;
            // Both times come from the caller. A new record can carry a ModifiedTime that differs
            // from its CreateTime if the caller passes different values.
            ModifiedTime = modifiedTime;
            CreateTime = createTime;
        }
    }
}
