/*
 * Stores one tenant-scoped account configuration row holding a merchant number, a terminal number,
 * a config string, a code and a type. The full constructor sets all five values. The protected
 * parameterless constructor lets EF Core build rows from the database.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.Service;

/// <summary>
/// 便付账户配置表
/// </summary>
public class BfAccountConfig : Entity<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }

    /// <summary>
    /// 商户编号
    /// </summary>
    [MaxLength(50)]
    public string MemberId { get; set; }

    /// <summary>
    /// 终端编号
    /// </summary>
    [MaxLength(50)]
    public string TerminalId { get; set; }

    /// <summary>
    /// 密钥
    /// </summary>
    public string Config { get; set; }

    /// <summary>
    /// 注释
    /// </summary>
    [MaxLength(50)]
    public string Code { get; set; }

    /// <summary>
    /// 类型
    /// </summary>
    public BfAccountType Type { get; set; } = BfAccountType.PointsMall;

    protected BfAccountConfig() { }

    /// <summary>
    /// When the caller omits type it falls back to PointsMall, the same as the property
    /// initializer, so both creation paths give the same default.
    /// </summary>
    public BfAccountConfig(Guid id, string memberId, string terminalId, string config, string code, BfAccountType type = BfAccountType.PointsMall) : base(id)
    {
        MemberId = memberId;
        TerminalId = terminalId;
        Config = config;
        Code = code;
        Type = type;
    }
}
