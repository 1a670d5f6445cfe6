/*
 * Persisted, soft-deletable supplier aggregate per tenant and site. It holds profile and contact
 * details, three decimal(18,2) balance figures and bank payout details, all with public setters
 * and no constructor logic.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.Goods;
public class GoodsSuppliers : AggregateRoot<Guid>, ISoftDelete, IMultiTenant
{
    public Guid? TenantId { get; set; }
    public Guid SiteId { get; set; }
    [MaxLength(50)]
    public string SiteCode { get; set; }
    public Guid UserId { get; set; }
    [MaxLength(200)]
    public string Name { get; set; }
    [MaxLength(500)]
    public string Logo { get; set; }
    [MaxLength(500)]
    public string Description { get; set; }
    [MaxLength(500)]
    public string Address { get; set; }
    [MaxLength(100)]
    public string Email { get; set; }
    [MaxLength(100)]
    public string Phone { get; set; }
    [MaxLength(100)]
    public string QQ { get; set; }
    [MaxLength(100)]
    public string WeChat { get; set; }
    /// <summary>
    /// Account, AccountWithdrawal and AccountWithdrawalInProgress are independent columns. Nothing
    /// here moves amounts between them or keeps them consistent, so callers that change one must
    /// update the others themselves.
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal Account { get; set; }
    [Column(TypeName = "decimal(18,2)")]
    public decimal AccountWithdrawal { get; set; }
    [Column(TypeName = "decimal(18,2)")]
    public decimal AccountWithdrawalInProgress { get; set; }
    /// <summary>
    /// BankId is an int, unlike the Guid ids elsewhere in this entity.
    /// </summary>
    public int BankId { get; set; }
    [MaxLength(100)]
    public string BankAccountName { get; set; }
    [MaxLength(100)]
    public string BankCardNumber { get; set; }
    [MaxLength(100)]
    public string SubBranchName { get; set; }
    [MaxLength(500)]
    public string SubBranchAddress { get; set; }
    public bool IsDeleted { get; set; }
}
