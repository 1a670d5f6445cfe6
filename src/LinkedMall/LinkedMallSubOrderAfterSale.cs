/*
 * Records one after-sale claim on a LinkedMall sub-order for a tenant. It holds the claim type and
 * goods state, the refundable range and the amount applied for, dispute details, seller responses,
 * refunder contact data, the fee split and return logistics. AfterSaleOrderId links the claim to
 * the shop's after-sale order. As with the sub-order entity, every property except TenantId has an
 * internal setter and is filled only by the internal constructor. The protected parameterless
 * constructor exists so EF Core can materialize rows.
 */
using QuaviNia.XTime.Shop.Enum;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.LinkedMall;

public class LinkedMallSubOrderAfterSale : AggregateRoot<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }
    public Guid SiteId { get; internal set; }
    [MaxLength(50)]
    public string SiteCode { get; internal set; } 
    public Guid ChannelId { get; internal set; }
    [MaxLength(50)]
    public string ChannelCode { get; internal set; }

    [MaxLength(200)] public string MainDistributionOrderId { get; internal set; }

    [MaxLength(200)] public string SubDistributionOrderId { get; internal set; }

    public BizClaimType BizClaimType { get; internal set; }

    public SubOrderGoodsStatus GoodsStatus { get; internal set; }

    /// <summary>
    /// Nullable, so null is kept distinct from false and stored exactly as passed.
    /// </summary>
    public bool? MainOrderRefund { get; internal set; }

    /// <summary>
    /// Like every fee here, the Range upper bound is decimal.MaxValue, so validation only rejects
    /// negatives, and decimal(18,2) keeps two decimal places. The constructor does not check that
    /// MinRefundFee is at most MaxRefundFee, or that ApplyRefundFee lies between them.
    /// </summary>
    [Range(0, 79228162514264337593543950335d)]
    [Column(TypeName = "decimal(18,2)")]
    public decimal MinRefundFee { get; internal set; }

    [Range(0, 79228162514264337593543950335d)]
    [Column(TypeName = "decimal(18,2)")]
    public decimal MaxRefundFee { get; internal set; }

    /// <summary>
    /// ReasonList, LeavePictureLists, SellerRefuseReason and ReturnGoodsLogistics carry no
    /// MaxLength, so their column length is left to the database provider's default for strings.
    /// </summary>
    public string ReasonList { get; internal set; }

    [Range(0, 79228162514264337593543950335d)]
    [Column(TypeName = "decimal(18,2)")]
    public decimal ApplyRefundFee { get; internal set; }

    public int ApplyRefundCount { get; internal set; }

    public long ReasonTextId { get; internal set; }

    [MaxLength(200)]
    public string LeaveMessage { get; internal set; }

    public string LeavePictureLists { get; internal set; }

    /// <summary>
    /// DisputeStatus, DisputeType and DisputeId are nullable, but DisputeCreateTime and
    /// DisputeEndTime are not. A claim with no dispute therefore still stores whatever times were
    /// passed, which is DateTime.MinValue when they are default.
    /// </summary>
    public DisputeStatus? DisputeStatus { get; internal set; }

    public DisputeType? DisputeType { get; internal set; }

    public long? DisputeId { get; internal set; }

    public LogisticsStatus OrderLogisticsStatus { get; internal set; }

    public ReturnGoodLogisticsStatus ReturnGoodLogisticsStatus { get; internal set; }

    public string SellerRefuseReason { get; internal set; }

    /// <summary>
    /// RefundFee and RealRefundFee are stored side by side, with no relation enforced between them
    /// or to ApplyRefundFee and PreviousRefundFee.
    /// </summary>
    [Range(0, 79228162514264337593543950335d)]
    [Column(TypeName = "decimal(18,2)")]
    public decimal RefundFee { get; internal set; }

    [Range(0, 79228162514264337593543950335d)]
    [Column(TypeName = "decimal(18,2)")]
    public decimal RealRefundFee { get; internal set; }

    [MaxLength(500)]
    public string DisputeDesc { get; internal set; }

    [MaxLength(500)]
    public string SellerAgreeMsg { get; internal set; }

    [MaxLength(500)]
    public string SellerRefuseAgreementMessage { get; internal set; }

    public DateTime DisputeCreateTime { get; internal set; }

    public DateTime DisputeEndTime { get; internal set; }

    [MaxLength(500)]
    public string RefunderAddress { get; internal set; }

    [MaxLength(200)]
    public string RefunderName { get; internal set; }

    [MaxLength(100)]
    public string RefunderTel { get; internal set; }

    [MaxLength(200)]
    public string RefunderZipCode { get; internal set; }

    [MaxLength(200)]
    public string PayOrderId { get; internal set; }

    /// <summary>
    /// 申请时间
    /// </summary>
    public DateTime GmtCreate { get; internal set; }

    /// <summary>
    /// 前端上传的退款金额
    /// </summary>
    [Range(0, 79228162514264337593543950335d)]
    [Column(TypeName = "decimal(18,2)")]
    public decimal PreviousRefundFee { get; internal set; }

    /// <summary>
    /// GoodsFee and PostFee are stored separately, and nothing here requires them to add up to
    /// RefundFee or to any other total.
    /// </summary>
    [Range(0, 79228162514264337593543950335d)]
    [Column(TypeName = "decimal(18,2)")]
    public decimal GoodsFee { get; internal set; }

    [Range(0, 79228162514264337593543950335d)]
    [Column(TypeName = "decimal(18,2)")]
    public decimal PostFee { get; internal set; }

    [MaxLength(200)]
    public string MessageType { get; internal set; }

    [MaxLength(200)]
    public string RefuseReasonId { get; internal set; }

    [MaxLength(500)]
    public string RefuseReasonText { get; internal set; }

    public string ReturnGoodsLogistics { get; internal set; }
    /// <summary>
    /// The only link to the shop-side after-sale record; the constructor accepts Guid.Empty without
    /// complaint.
    /// </summary>
    public Guid AfterSaleOrderId { get; internal set; }

    protected LinkedMallSubOrderAfterSale()
    {

    }

    /// <summary>
    /// Assigns each argument to the property of the same name with no validation or defaults, and
    /// the id goes to the base entity. TenantId is not assigned here.
    /// </summary>
    internal LinkedMallSubOrderAfterSale(Guid id, Guid siteId, string siteCode, Guid channelId, string channelCode, string mainDistributionOrderId, string subDistributionOrderId, BizClaimType bizClaimType, SubOrderGoodsStatus goodsStatus, bool? mainOrderRefund, decimal minRefundFee, decimal maxRefundFee, string reasonList, decimal applyRefundFee, int applyRefundCount, long reasonTextId, string leaveMessage, string leavePictureLists, DisputeStatus? disputeStatus, DisputeType? disputeType,long? disputeId, LogisticsStatus orderLogisticsStatus, ReturnGoodLogisticsStatus returnGoodLogisticsStatus,string sellerRefuseReason, decimal refundFee,decimal realRefundFee, string disputeDesc, string sellerAgreeMsg, string sellerRefuseAgreementMessage, DateTime disputeCreateTime, DateTime disputeEndTime, string refunderAddress, string refunderName, string refunderTel, string refunderZipCode, string payOrderId, DateTime gmtCreate, decimal previousRefundFee, decimal goodsFee, decimal postFee, string messageType, string refuseReasonId, string refuseReasonText, string returnGoodsLogistics, Guid afterSaleOrderId)
        : base(id)
    {
        SiteId = siteId;
        SiteCode = siteCode;
        ChannelId = channelId;
        ChannelCode = channelCode;
        MainDistributionOrderId = mainDistributionOrderId;
        SubDistributionOrderId = subDistributionOrderId;
        BizClaimType = bizClaimType;
        GoodsStatus = goodsStatus;
        MainOrderRefund = mainOrderRefund;
        MinRefundFee = minRefundFee;
        MaxRefundFee = maxRefundFee;
        ReasonList = reasonList;
        ApplyRefundFee = applyRefundFee;
        ApplyRefundCount = applyRefundCount;
        ReasonTextId = reasonTextId;
        LeaveMessage = leaveMessage;
        LeavePictureLists = leavePictureLists;
        DisputeStatus = disputeStatus;
        DisputeType = disputeType;
        DisputeId = disputeId;
        OrderLogisticsStatus = orderLogisticsStatus;
        ReturnGoodLogisticsStatus = returnGoodLogisticsStatus;
        SellerRefuseReason = sellerRefuseReason;
        RefundFee = refundFee;
        RealRefundFee = realRefundFee;
        DisputeDesc = disputeDesc;
        SellerAgreeMsg = sellerAgreeMsg;
        SellerRefuseAgreementMessage = sellerRefuseAgreementMessage;
        DisputeCreateTime = disputeCreateTime;
        DisputeEndTime = disputeEndTime;
        RefunderAddress = refunderAddress;
        RefunderName = refunderName;
        RefunderTel = refunderTel;
        RefunderZipCode = refunderZipCode;
        PayOrderId = payOrderId;
        GmtCreate = gmtCreate;
        PreviousRefundFee = previousRefundFee;
        GoodsFee = goodsFee;
        PostFee = postFee;
        MessageType = messageType;
        RefuseReasonId = refuseReasonId;
        RefuseReasonText = refuseReasonText;
        ReturnGoodsLogistics = returnGoodsLogistics;
        AfterSaleOrderId = afterSaleOrderId;
    }
}
