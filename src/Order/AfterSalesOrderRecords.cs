/*
 * Defines a stored record attached to an after-sales order through AfterSalesOrderId and a copied
 * AfterSalesOrderNo. A record holds the after-sale type and status, three separate message texts,
 * logistics details, a contact name, address and mobile, the operator type and a creation time.
 * Several records can point to the same order, since AfterSalesOrderId is indexed but not unique.
 * Every field except TenantId and IsDeleted is set once by the public constructor and afterwards
 * only from the same assembly.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Order
{
    /// <summary>
    /// Each Index attribute gives EF Core its own single-column index. ABP's soft-delete and tenant
    /// filters apply to queries because of the two interfaces.
    /// </summary>
    [Index(nameof(TenantId))]
    [Index(nameof(SiteCode))]
    [Index(nameof(ChannelCode))]
    [Index(nameof(AfterSalesOrderId))]
    public class AfterSalesOrderRecords : Entity<Guid>, ISoftDelete, IMultiTenant
    {
        public Guid? TenantId { get; set; }

        public bool IsDeleted { get; set; }

        public Guid SiteId { get; internal set; }

        [MaxLength(50)]
        public string SiteCode { get; internal set; }

        public Guid ChannelId { get; internal set; }

        [MaxLength(50)]
        public string ChannelCode { get; internal set; }

        public Guid AfterSalesOrderId { get; internal set; }

        [MaxLength(32)]
        public string AfterSalesOrderNo { get; internal set; }

        public AfterSaleType AfterSaleType { get; internal set; }

        public AfterSaleStatus AfterSaleStatus { get; internal set; }

        [MaxLength(200)]
        public string UserMessage { get; internal set; }

        [MaxLength(200)]
        public string BusinessMessage { get; internal set; }

        [MaxLength(200)]
        public string SystemMessage { get; internal set; }

        /// <summary>
        /// Unlike LogisticsNo and LogisticsInfo, this id is a plain Guid and is not declared
        /// nullable.
        /// </summary>
        public Guid LogisticsId { get; internal set; }

        [MaxLength(200)]
        public string LogisticsName { get; internal set; }

        /// <summary>
        /// Has no MaxLength, so the column length is the provider's default for strings;
        /// LogisticsInfo below is the same.
        /// </summary>
        public string? LogisticsNo { get; internal set; }

        public string? LogisticsInfo { get; internal set; }

        [MaxLength(200)]
        public string UserName { get; internal set; }

        [MaxLength(500)]
        public string Address { get; internal set; }

        [MaxLength(100)]
        public string Mobile { get; internal set; }

        /// <summary>
        /// Stores which OperatorType produced this record, as passed to the constructor.
        /// </summary>
        public OperatorType OperatorType { get; internal set; }

        public DateTime CreateTime { get; internal set; }

        /// <summary>
        /// Has no MaxLength either; the constructor stores the text as given, with no parsing.
        /// </summary>
        public string NegotiationHistory { get; internal set; }

        /// <summary>
        /// Protected parameterless constructor, used by EF Core when loading rows.
        /// </summary>
        protected AfterSalesOrderRecords() { }

        /// <summary>
        /// Assigns every argument to its matching property with no checks; TenantId stays null and
        /// IsDeleted false.
        /// </summary>
        public AfterSalesOrderRecords(
          Guid id,
          Guid siteId,
          string siteCode,
          Guid channelId,
          string channelCode,
          Guid afterSalesOrderId,
          string afterSalesOrderNo,
          AfterSaleType afterSaleType,
          AfterSaleStatus afterSaleStatus,
          string userMessage,
          string businessMessage,
          string systemMessage,
          Guid logisticsId,
          string logisticsName,
          string logisticsNo,
          string logisticsInfo,
          string userName,
          string address,
          string mobile,
          OperatorType operatorType,
          DateTime createTime,
          string negotiationHistory) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            ChannelId = channelId;
            ChannelCode = channelCode;
            AfterSalesOrderId = afterSalesOrderId;
            AfterSalesOrderNo = afterSalesOrderNo;
            AfterSaleType = afterSaleType;
            AfterSaleStatus = afterSaleStatus;
            UserMessage = userMessage;
            BusinessMessage = businessMessage;
            SystemMessage = systemMessage;
            LogisticsId = logisticsId;
            LogisticsName = logisticsName;
            LogisticsNo = logisticsNo;
            LogisticsInfo = logisticsInfo;
            UserName = userName;
            Address = address;
            Mobile = mobile;
            OperatorType = operatorType;
            CreateTime = createTime;
            NegotiationHistory = negotiationHistory;
        }
    }
}
