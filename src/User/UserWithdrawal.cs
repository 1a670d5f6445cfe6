/*
 * Defines the withdrawal aggregate, a record of an amount withdrawn for a client and site that is
 * scoped to a tenant and soft-deletable. It holds a status, a type, a note, and the batch and
 * detail identifiers and states of a WeChat Pay transfer. The internal constructor assigns every
 * field as given. Each public Set method validates one field and returns the entity so calls can
 * be chained. String lengths are limited by MaxLength attributes, and the amount column is typed
 * decimal(18,2).
 */
using System;
using Volo.Abp;
using Volo.Abp.MultiTenancy;
using Volo.Abp.Domain.Entities.Auditing;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Common.Enum.WeChat;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QuaviNia.XTime.Shop.User;

/// <summary>
/// 用户提现实体类
/// </summary>
public class UserWithdrawal : AuditedAggregateRoot<Guid>, IMultiTenant, ISoftDelete
{
    /// <summary>
    /// 租户ID
    /// </summary>
    public Guid? TenantId { get; set; }
    /// <summary>
    /// 客户端ID
    /// </summary>
    [MaxLength(50)]
    public string ClientId { get; internal set; }
    /// <summary>
    /// 来源站点ID
    /// </summary>
    public Guid SiteId { get; internal set; }
    /// <summary>
    /// 来源站点编码
    /// </summary>
    [MaxLength(50)]
    public string SiteCode { get; internal set; }
    /// <summary>
    /// 提现资金
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal Capital { get; internal set; }
    /// <summary>
    /// 提现状态
    /// </summary>
    public UserWithdrawalStatus Status { get; internal set; }
    /// <summary>
    /// 备注
    /// </summary>
    [MaxLength(500)]
    public string Synopsis { get; internal set; }
    /// <summary>
    /// 微信支付批次Id
    /// </summary>
    [MaxLength(80)]
    public string? BatchId { get; internal set; }
    /// <summary>
    /// 平台商家批次号
    /// </summary>
    [MaxLength(50)]
    public string? OutBatchNo { get; internal set; }
    /// <summary>
    /// 平台商家明细转账单号
    /// </summary>
    [MaxLength(50)]
    public string? OutDetailNo { get; internal set; }
    /// <summary>
    /// 转账明细状态
    /// </summary>
    public WeChatPayOutDetailStatus? OutDetailStatus { get; internal set; }
    /// <summary>
    /// 转账状态
    /// </summary>
    public WeChatPayBatchStatus? BatchStatus { get; internal set; }
    /// <summary>
    /// 提现类型
    /// </summary>
    public WithdrawalType Type { get; internal set; }

    /// <summary>
    /// 是否删除
    /// </summary>
    public bool IsDeleted { get; set; }
    /// <summary>
    /// Parameterless constructor for the ORM to materialise stored rows.
    /// </summary>
    protected UserWithdrawal() { }
    /// <summary>
    /// Assigns without any of the checks the setters apply, so callers inside the assembly must
    /// pass valid values. The identifiers and states may be null here, but the identifier setters
    /// reject null.
    /// </summary>
    internal UserWithdrawal(
        Guid id,
        string clientId,
        Guid siteId,
        string siteCode,
        decimal capital,
        UserWithdrawalStatus status,
        string synopsis,
        string batchId,
        string outBatchNo,
        string outDetailNo,
        WeChatPayOutDetailStatus? outDetailStatus,
        WeChatPayBatchStatus? batchStatus,
        WithdrawalType type
        )
        : base(id)
    {
        ClientId = clientId;
        SiteId = siteId;
        SiteCode = siteCode;
        Capital = capital;
        Status = status;
        Synopsis = synopsis;
        BatchId = batchId;
        OutBatchNo = outBatchNo;
        OutDetailNo = outDetailNo;
        OutDetailStatus = outDetailStatus;
        BatchStatus = batchStatus;
        Type = type;

    }
    /// <summary>
    /// 设置提现资金
    /// </summary>
    /// <param name="capital"></param>
    public UserWithdrawal SetCapital(decimal capital)
    {
        // ABP's Check.Range with only a minimum rejects negative amounts with an
        // ArgumentException. Zero is allowed.
        Check.Range(capital, nameof(capital), (decimal)0);
        Capital = capital;

        return this;
    }
    /// <summary>
    /// 设置提现状态
    /// </summary>
    /// <param name="status"></param>
    public UserWithdrawal SetStatus(UserWithdrawalStatus status)
    {
        // Rejects integer values cast to UserWithdrawalStatus that match no declared member, with
        // a UserFriendlyException.
        if (!System.Enum.IsDefined(typeof(UserWithdrawalStatus), status))
        {
            throw new UserFriendlyException("提现状态不正确");
        }

        Status = status;
        return this;
    }
    /// <summary>
    /// 设置备注
    /// </summary>
    /// <param name="synopsis"></param>
    public UserWithdrawal SetSynopsis([Range(0, 500)] string synopsis)
    {
        // A null, empty or whitespace-only note throws an ArgumentException.
        Check.NotNullOrWhiteSpace(synopsis, nameof(synopsis));
        Synopsis = synopsis;

        return this;
    }
    /// <summary>
    /// 设置微信支付批次Id
    /// </summary>
    /// <param name="batchId"></param>
    public UserWithdrawal SetBatchId([Range(0, 80)] string batchId)
    {
        // Same non-blank rule, so a BatchId set through this method can never be cleared back to
        // null.
        Check.NotNullOrWhiteSpace(batchId, nameof(batchId));
        BatchId = batchId;

        return this;
    }
    /// <summary>
    /// 设置平台商家批次号
    /// </summary>
    /// <param name="outBatchNo"></param>
    public UserWithdrawal SetOutBatchNo([Range(0, 50)] string outBatchNo)
    {
        // OutBatchNo must be non-blank. Otherwise an ArgumentException is thrown.
        Check.NotNullOrWhiteSpace(outBatchNo, nameof(outBatchNo));
        OutBatchNo = outBatchNo;

        return this;
    }
    /// <summary>
    /// 设置平台商家明细转账单号
    /// </summary>
    /// <param name="outDetailNo"></param>
    public UserWithdrawal SetOutDetailNo([Range(0, 50)] string outDetailNo)
    {
        // OutDetailNo follows the same non-blank rule.
        Check.NotNullOrWhiteSpace(outDetailNo, nameof(outDetailNo));
        OutDetailNo = outDetailNo;

        return this;
    }
    /// <summary>
    /// 设置转账明细状态
    /// </summary>
    /// <param name="outDetailStatus"></param>
    public UserWithdrawal SetOutDetailStatus(WeChatPayOutDetailStatus? outDetailStatus)
    {
        // A null argument is checked as the enum's zero value, so it passes only if that value is
        // declared. When it passes, the property is set to null.
        if (!System.Enum.IsDefined(typeof(WeChatPayOutDetailStatus), outDetailStatus.GetValueOrDefault()))
        {
            throw new UserFriendlyException("转账明细状态不正确");
        }
        OutDetailStatus = outDetailStatus;
        return this;
    }
    /// <summary>
    /// 设置转账批次状态
    /// </summary>
    /// <param name="batchStatus"></param>
    public UserWithdrawal SetBatchStatus(WeChatPayBatchStatus? batchStatus)
    {
        // Same null handling as SetOutDetailStatus, applied to the batch status.
        if (!System.Enum.IsDefined(typeof(WeChatPayBatchStatus), batchStatus.GetValueOrDefault()))
        {
            throw new UserFriendlyException("转账批次状态不正确");
        }
        BatchStatus = batchStatus;
        return this;
    }
    /// <summary>
    /// 设置提现类型
    /// </summary>
    /// <param name="type"></param>
    public UserWithdrawal SetType(WithdrawalType type)
    {
        // A WithdrawalType value matching no declared member raises a UserFriendlyException.
        if (!System.Enum.IsDefined(typeof(WithdrawalType), type))
        {
            throw new UserFriendlyException("提现类型不正确");
        }
        Type = type;
        return this;
    }
    /// <summary>
    /// 设置客户端Id
    /// </summary>
    /// <param name="clientId"></param>
    public UserWithdrawal SetClientId([Range(0, 50)] string clientId)
    {
        // The client Id must be non-blank, or an ArgumentException is thrown.
        Check.NotNullOrWhiteSpace(clientId, nameof(clientId));
        ClientId = clientId;
        return this;
    }
}
