/*
 * Records one merchant onboarding (进件) application as a tenant-scoped, fully audited aggregate:
 * account type, merchant and certificate identity, legal representative, contact, settlement bank
 * card and the platform QR merchant and terminal numbers. Every property has an internal setter,
 * so only code in this assembly can change values after the long constructor sets them. The
 * MaxLength attributes become column sizes under EF Core, for example 200 for CustomerName and 50
 * for CardNo. As a FullAuditedAggregateRoot it also carries ABP's creation, modification and
 * deletion audit fields and soft deletion.
 */
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.Service;

/// <summary>
/// 便付商户进件表
/// </summary>
public class BfMerchantRegister : FullAuditedAggregateRoot<Guid>, IMultiTenant
{
    /// <summary>
    /// ABP's multi-tenant data filter uses this value to limit queries to the current tenant; null
    /// marks a host-side row.
    /// </summary>
    public Guid? TenantId { get; set; }

    /// <summary>
    /// 商户编号
    /// </summary>
    [MaxLength(50)]
    public string MemberId { get; internal set; }

    /// <summary>
    /// 终端编号
    /// </summary>
    [MaxLength(50)]
    public string TerminalId { get; internal set; }

    /// <summary>
    /// 账户类型 1-对公账户 2-个人账户 3-第三方二级商户进件 6-对公&个人
    /// 本系统使用 （2-个人账户） 
    /// </summary>
    public int AccType { get; internal set; }

    /// <summary>
    /// 签订的合作协议编号,accType=4的情况下该字段必须上送
    /// </summary>
    [MaxLength(50)]
    public string ContractNo { get; internal set; }

    /// <summary>
    /// 商户系统端的商户流水号,用于唯一标识一次请求
    /// accType=3的情况该字段必须上送
    /// 规则：100000-999999
    /// </summary>
    [MaxLength(50)]
    public string TransSerialNo { get; internal set; }

    /// <summary>
    /// 商户登录名
    /// </summary>
    [MaxLength(100)]
    public string LoginNo { get; internal set; }

    /// <summary>
    /// 邮箱地址
    /// </summary>
    [MaxLength(100)]
    public string Email { get; internal set; }

    /// <summary>
    /// 是否个体工商户：1-是 0-否
    /// </summary>
    public bool SelfEmployed { get; internal set; } = false;

    /// <summary>
    /// 公司或个体用户名称
    /// </summary>
    [MaxLength(200)]
    public string CustomerName { get; internal set; }

    /// <summary>
    /// 商户简称
    /// </summary>
    [MaxLength(200)]
    public string AliasName { get; internal set; }

    /// <summary>
    /// 营业执照编号
    /// </summary>
    [MaxLength(50)]
    public string CertificateNo { get; internal set; }

    /// <summary>
    /// 证件类型：SFZ身份证 GSYYZZ公司营业执照 QTZJ其他证件 QTZJHZ其他证件-仅限法人为外籍个人时使用
    /// </summary>
    [MaxLength(50)]
    public string CertificateType { get; internal set; }


    /// <summary>
    /// 法人姓名
    /// </summary>
    [MaxLength(200)]
    public string CorporateName { get; internal set; }

    /// <summary>
    /// 法人证件类型：SFZ身份证 GSYYZZ公司营业执照 QTZJ其他证件 QTZJHZ其他证件-仅限法人为外籍个人时使用
    /// </summary>
    [MaxLength(50)]
    public string CorporateCertType { get; internal set; }

    /// <summary>
    /// 法人证件号
    /// </summary>
    [MaxLength(50)]
    public string CorporateCertId { get; internal set; }

    /// <summary>
    /// 法人手机号
    /// </summary>
    [MaxLength(50)]
    public string CorporateMobile { get; internal set; }

    /// <summary>
    /// 经营行业：见附录30.8.17 经营行业列表行业编码
    /// </summary>
    [MaxLength(50)]
    public string IndustryId { get; internal set; }

    /// <summary>
    /// 商户联系人
    /// </summary>
    [MaxLength(200)]
    public string ContactName { get; internal set; }

    /// <summary>
    /// 商户联系人手机号
    /// </summary>
    [MaxLength(50)]
    public string ContactMobile { get; internal set; }

    /// <summary>
    /// 卡号
    /// </summary>
    [MaxLength(50)]
    public string CardNo { get; internal set; }

    /// <summary>
    /// 开户行行所
    /// </summary>
    [MaxLength(200)]
    public string BankName { get; internal set; }

    /// <summary>
    /// 开户省：最多支持12个汉字60字节如中国大陆暂时无法录入港、澳省份编号参考《开户地区表》
    /// </summary>
    [MaxLength(200)]
    public string DepositBankProvince { get; internal set; }

    /// <summary>
    /// 开户市：最多支持12个汉字60字节如录入多个市，以逗号隔开。如广州市,广州市
    /// </summary>
    [MaxLength(200)]
    public string DepositBankCity { get; internal set; }

    /// <summary>
    /// 支行名称
    /// </summary>
    [MaxLength(200)]
    public string DepositBankName { get; internal set; }

    /// <summary>
    /// 注册资金（万元）,本系统用于保存服务费
    /// </summary>
    [MaxLength(50)]
    public string RegisterCapital { get; internal set; }

    /// <summary>
    /// 银行户名
    /// </summary>
    [MaxLength(200)]
    public string CardUserName { get; internal set; }

    /// <summary>
    /// 平台商商户号,云闪付二维码的商户编号
    /// </summary>
    [MaxLength(50)]
    public string PlatformNo { get; internal set; }

    /// <summary>
    /// 平台商终端号,云闪付二维码的终端编号
    /// </summary>
    [MaxLength(50)]
    public string PlatformTerminalId { get; internal set; }

    /// <summary>
    /// EF Core uses this to build rows from the database; it is protected so that application code
    /// has to use the full constructor.
    /// </summary>
    protected BfMerchantRegister() { }

    /// <summary>
    /// Copies each argument onto its property in order, with no validation or trimming. The
    /// conditional rules in the property docs, such as ContractNo for accType=4 and TransSerialNo
    /// for accType=3, are not checked here, so callers must supply those fields when they apply.
    /// The id goes to the base aggregate.
    /// </summary>
    public BfMerchantRegister(Guid id, string memberId, string terminalId, int accType,
        string contractNo, string transSerialNo, string loginNo, string email,
        bool selfEmployed, string customerName, string aliasName, string certificateNo, string certificateType,
        string corporateName, string corporateCertType, string corporateCertId, string corporateMobile,
        string industryId, string contactName, string contactMobile,
        string cardNo, string bankName, string depositBankProvince, string depositBankCity, string depositBankName,
        string registerCapital, string cardUserName, string platformNo, string platformTerminalId) : base(id)
    {
        MemberId = memberId;
        TerminalId = terminalId;
        // AccType is stored exactly as given, as a plain int; its doc lists 2 as the value this
        // system uses.
        AccType = accType;
        ContractNo = contractNo;
        TransSerialNo = transSerialNo;
        LoginNo = loginNo;
        Email = email;
        // SelfEmployed is held as a bool, so the documented 1 and 0 correspond to true and false.
        SelfEmployed = selfEmployed;
        CustomerName = customerName;
        AliasName = aliasName;
        CertificateNo = certificateNo;
        CertificateType = certificateType;
        CorporateName = corporateName;
        CorporateCertType = corporateCertType;
        CorporateCertId = corporateCertId;
        CorporateMobile = corporateMobile;
        IndustryId = industryId;
        ContactName = contactName;
        ContactMobile = contactMobile;
        CardNo = cardNo;
        BankName = bankName;
        DepositBankProvince = depositBankProvince;
        DepositBankCity = depositBankCity;
        DepositBankName = depositBankName;
        // RegisterCapital is stored as text of at most 50 characters with no numeric parsing, so
        // the caller must format a fee value before passing it in.
        RegisterCapital = registerCapital;
        CardUserName = cardUserName;
        // PlatformNo and PlatformTerminalId are separate from MemberId and TerminalId, so one
        // record carries two merchant and terminal pairs.
        PlatformNo = platformNo;
        PlatformTerminalId = platformTerminalId;
    }
}
