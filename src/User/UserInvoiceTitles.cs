/*
 * Stores an invoice title that a user saved on a site: the invoice type, the title type, the title
 * text, the taxpayer number, bank details, company address and phone, and whether it is the user's
 * default. All data goes in through the internal constructor, which copies the arguments as given.
 * The internal setters keep later changes inside this assembly, and deletion is soft through
 * IsDeleted.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Common.Enum.Invoice;

namespace QuaviNia.XTime.Shop.User;

/// <summary>
/// Three separate single-column indexes rather than one composite index, so a lookup by UserId
/// alone can use the third one.
/// </summary>
[Index(nameof(TenantId))]
[Index(nameof(SiteCode))]
[Index(nameof(UserId))]
public class UserInvoiceTitles : Entity<Guid>, IMultiTenant, ISoftDelete
{
    /// <summary>
    /// Null for host-side rows; ABP's tenant filter scopes queries by this value.
    /// </summary>
    public Guid? TenantId { get; set; }
    /// <summary>
    /// With ISoftDelete, ABP flags rows as deleted instead of removing them and filters them out by
    /// default.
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
    /// 用户ID
    /// </summary>
    public Guid UserId { get; internal set; }
          
    /// <summary>
    /// 发票类型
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
    /// 开户行名称
    /// </summary>
    [MaxLength(100)]
    public string OpeningBank { get; internal set; }
        
    /// <summary>
    /// 银行账号
    /// </summary>
    [MaxLength(100)]
    public string BankAccount { get; internal set; }
        
    /// <summary>
    /// 公司地址
    /// </summary>
    [MaxLength(500)]
    public string CompanyAddress { get; internal set; }
     
    /// <summary>
    /// 公司电话
    /// </summary>
    [MaxLength(100)]
    public string CompanyMoblie { get; internal set; }
        
    /// <summary>
    /// 是否为默认发票抬头
    /// </summary>
    public bool IsDefault { get; internal set; }
        
    /// <summary>
    /// Has no default value; it holds exactly the time the constructor received, so the caller
    /// decides the clock and time zone.
    /// </summary>
    public DateTime CreateTime { get; internal set; }

    /// <summary>
    /// A parameterless constructor for EF Core materialization that other callers cannot reach.
    /// </summary>
    protected UserInvoiceTitles()
    {
    }

    /// <summary>
    /// Nothing here clears IsDefault on the user's other titles. Keeping at most one default title
    /// per user is up to the code that creates or updates these records.
    /// </summary>
    internal UserInvoiceTitles(
        Guid id,
        Guid siteId,
        string siteCode,
        Guid userId,
        TaxInvoiceType taxInvoiceType,
        InvoiceTitleType invoiceTitleType,
        string title,
        string taxpayerNo,
        string openingBank,
        string bankAccount,
        string companyAddress,
        string companyMoblie,
        bool isDefault,
        DateTime createTime
    ) : base(id)
    {
        SiteId = siteId;
        SiteCode = siteCode;
        UserId = userId;
        TaxInvoiceType = taxInvoiceType;
        InvoiceTitleType = invoiceTitleType;
        Title = title;
        TaxpayerNo = taxpayerNo;
        OpeningBank = openingBank;
        BankAccount = bankAccount;
        CompanyAddress = companyAddress;
        CompanyMoblie = companyMoblie;
        IsDefault = isDefault;
        // CreateTime is the only timestamp set here; there is no modification time.
        CreateTime = createTime;
    }
}
