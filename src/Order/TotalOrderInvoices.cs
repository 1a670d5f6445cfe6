/*
 * Holds the invoice application for a whole total order: the site and channel it came from, the
 * paid total and the amount to invoice, the invoice status and kinds, the buyer's title and tax,
 * bank and company details, and the receiving user with the application and issue times. It is
 * soft-deletable and tenant-scoped through ABP, with non-unique indexes on TenantId, SiteCode,
 * ChannelCode, TotalOrderId and UserId. The public constructor copies its arguments and validates
 * nothing, and the business setters are internal, so later status changes come from code in this
 * assembly.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Common.Enum.Invoice;

namespace QuaviNia.XTime.Shop.Order
{
    /// <summary>
    /// 总订单发票信息
    /// </summary>
    [Index(nameof(TenantId))]
    [Index(nameof(SiteCode))]
    [Index(nameof(ChannelCode))]
    [Index(nameof(TotalOrderId))]
    [Index(nameof(UserId))]
    public class TotalOrderInvoices : Entity<Guid>, ISoftDelete, IMultiTenant
    {
        /// <summary>
        /// 租户Id
        /// </summary>
        public Guid? TenantId { get; set; }
        /// <summary>
        /// 已删除
        /// </summary>
        public bool IsDeleted { get; set; }
        /// <summary>
        /// 站点ID
        /// </summary>
        public Guid SiteId { get; internal set; }
        /// <summary>
        /// 站点编码
        /// </summary>
        [MaxLength(50)]
        public string SiteCode { get; internal set; }
        /// <summary>
        /// 渠道ID
        /// </summary>
        public Guid ChannelId { get; internal set; }
        /// <summary>
        /// 渠道编码
        /// </summary>
        [MaxLength(50)]
        public string ChannelCode { get; internal set; }
        /// <summary>
        /// 总订单ID
        /// </summary>
        public Guid TotalOrderId { get; internal set; }
        /// <summary>
        /// 总订单编号
        /// </summary>
        [MaxLength(32)]
        public string TotalNo { get; internal set; }
        /// <summary>
        /// 总订单交易金额
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal TotalPayMoney { get; internal set; }
        /// <summary>
        /// 开票金额
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal InvoiceAmount { get; internal set; }
        /// <summary>
        /// 开票状态
        /// </summary>
        public InvoiceStatus InvoiceStatus { get; internal set; }
        /// <summary>
        /// 发票开具类型
        /// </summary>
        public InvoiceType InvoiceType { get; internal set; }
        /// <summary>
        /// 税票开具类型
        /// </summary>
        public TaxInvoiceType TaxInvoiceType { get; internal set; }
        /// <summary>
        /// 发票抬头类型
        /// </summary>
        public InvoiceTitleType InvoiceTitleType { get; internal set; }
        /// <summary>
        /// 发票抬头
        /// </summary>
        [MaxLength(200)]
        public string Title { get; internal set; }
        /// <summary>
        /// 纳税人识别号
        /// </summary>
        [MaxLength(32)]
        public string TaxpayerNo { get; internal set; }
        /// <summary>
        /// 开户银行
        /// </summary>
        [MaxLength(100)]
        public string OpeningBank { get; internal set; }
        /// <summary>
        /// 银行账号
        /// </summary>
        [MaxLength(100)]
        public string BankAccount { get; internal set; }
        /// <summary>
        /// 单位地址
        /// </summary>
        [MaxLength(500)]
        public string CompanyAddress { get; internal set; }
        /// <summary>
        /// 单位电话
        /// </summary>
        [MaxLength(100)]
        public string CompanyMoblie { get; internal set; }
        /// <summary>
        /// 备用栏
        /// </summary>
        [MaxLength(200)]
        public string Remark { get; internal set; }
        /// <summary>
        /// 发票接收方邮箱
        /// </summary>
        [MaxLength(100)]
        public string Email { get; internal set; }
        /// <summary>
        /// 发票领取人用户Id
        /// </summary>
        public Guid UserId { get; internal set; }
        /// <summary>
        /// 发票领取人名称
        /// </summary>
        [MaxLength(200)]
        public string UserName { get; internal set; }
        /// <summary>
        /// 开票时间
        /// </summary>
        public DateTime InvoiceTime { get; internal set; }
        /// <summary>
        /// 申请时间
        /// </summary>
        public DateTime CreateTime { get; internal set; }
        /// <summary>
        /// EF Core uses this protected constructor to materialize stored invoices.
        /// </summary>
        protected TotalOrderInvoices() { }

        /// <summary>
        /// TenantId and IsDeleted are not parameters, so IsDeleted starts false and TenantId is
        /// assigned separately. InvoiceTime and CreateTime are both non-nullable and taken from the
        /// caller; nothing here reads the clock.
        /// </summary>
        public TotalOrderInvoices(
            Guid id,
            Guid siteId,
            string siteCode,
            Guid channelId,
            string channelCode,
            Guid totalOrderId,
            string totalNo,
            decimal totalPayMoney,
            decimal invoiceAmount,
            InvoiceStatus invoiceStatus,
            InvoiceType invoiceType,
            TaxInvoiceType taxInvoiceType,
            InvoiceTitleType invoiceTitleType,
            string title,
            string taxpayerNo,
            string openingBank,
            string bankAccount,
            string companyAddress,
            string companyMoblie,
            string remark,
            string email,
            Guid userId,
            string userName,
            DateTime invoiceTime,
            DateTime createTime) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            ChannelId = channelId;
            ChannelCode = channelCode;
            // The index on TotalOrderId is non-unique, so the schema allows more than one invoice
            // row for the same total order.
            TotalOrderId = totalOrderId;
            TotalNo = totalNo;
            // TotalPayMoney and InvoiceAmount are separate decimal(18,2) values. The constructor
            // does not compare them, so an invoice amount above the paid total is stored as given.
            TotalPayMoney = totalPayMoney;
            InvoiceAmount = invoiceAmount;
            InvoiceStatus = invoiceStatus;
            InvoiceType = invoiceType;
            // TaxInvoiceType is stored next to InvoiceType; nothing here links the two or requires
            // TaxpayerNo, OpeningBank or BankAccount for any title type.
            TaxInvoiceType = taxInvoiceType;
            InvoiceTitleType = invoiceTitleType;
            Title = title;
            TaxpayerNo = taxpayerNo;
            // The MaxLength limits on these strings set the column sizes that EF Core creates, and
            // data-annotation validation checks them; the constructor does not trim longer input.
            OpeningBank = openingBank;
            BankAccount = bankAccount;
            CompanyAddress = companyAddress;
            CompanyMoblie = companyMoblie;
            Remark = remark;
            Email = email;
            // UserId identifies the user who receives the invoice and is indexed, so one user's
            // invoices can be listed without scanning the table.
            UserId = userId;
            UserName = userName;
            // InvoiceTime is non-nullable, so a value must be passed at creation whatever
            // InvoiceStatus holds; default(DateTime) would be DateTime.MinValue.
            InvoiceTime = invoiceTime;
            CreateTime = createTime;
        }
    }
}
