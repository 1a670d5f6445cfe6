/*
 * Describes a rule for converting points to money: a name, an exchange rate stored as
 * decimal(10,2), minimum and maximum points, and a status that starts as Normal. As an ABP audited
 * aggregate root it also carries creation and modification audit fields. The internal constructor
 * sets all values directly. The public Set methods each change one value and return the instance
 * for chaining, and SetName and SetStatus validate their input.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.User;

/// <summary>
/// 用户积分兑换规则
/// </summary>
public class UserPointsExchangeRules : AuditedAggregateRoot<Guid>, IMultiTenant, ISoftDelete
{
    public Guid? TenantId { get; set; }
    [MaxLength(200)]
    public string Name { get; internal set; }
        
    /// <summary>
    /// decimal(10,2) keeps two fractional digits, so a rate such as 0.05 is stored exactly.
    /// </summary>
    [Column(TypeName = "decimal(10,2)")]
    public decimal ExchangeRate { get; internal set; }
       
    public int MinPoints { get; internal set; }
        
    public int MaxPoints { get; internal set; }
        
    public bool IsDeleted { get; set; }

    /// <summary>
    /// New rules start as Normal unless the constructor or SetStatus assigns another status.
    /// </summary>
    public QuaviNia.XTime.Enum.Status Status { get; internal set; } = QuaviNia.XTime.Enum.Status.Normal;

    /// <summary>
    /// A parameterless constructor for EF Core materialization that other callers cannot reach.
    /// </summary>
    protected UserPointsExchangeRules()
    {
    }

    internal UserPointsExchangeRules(
        Guid id,
        string name,
        decimal exchangeRate,
        int minPoints,
        int maxPoints,
        QuaviNia.XTime.Enum.Status status)
        : base(id)
    {

        Name = name;
        ExchangeRate = exchangeRate;
        MinPoints = minPoints;
        MaxPoints = maxPoints;
        Status = status;
    }
    
    public UserPointsExchangeRules SetName(string name)
    {
        // Throws ArgumentException for a null, empty or whitespace name, or one longer than 200
        // characters, which matches the MaxLength on the property.
        Name = Check.NotNullOrWhiteSpace(name, nameof(name), maxLength: 200);
        return this;
    }

    public UserPointsExchangeRules SetExchangeRate([Range(0.01, 0.99)] decimal exchangeRate)
    {
        ExchangeRate = exchangeRate;
        return this;
    }

    public UserPointsExchangeRules SetMinPoints([Range(0, int.MaxValue)] int minPoints)
    {
        MinPoints = minPoints;
        return this;
    }

    public UserPointsExchangeRules SetMaxPoints([Range(0, int.MaxValue)] int maxPoints)
    {
        MaxPoints = maxPoints;
        return this;
    }
   
    public UserPointsExchangeRules SetStatus(QuaviNia.XTime.Enum.Status status)
    {
        // Enum.IsDefined rejects an integer cast to Status that matches no declared member; Status
        // is then left unchanged.
        if (!System.Enum.IsDefined(typeof(QuaviNia.XTime.Enum.Status), status))
        {
            throw new ArgumentException($"Undefined enum value: {status}");
        }
        Status = status;
        return this;
    }
}
