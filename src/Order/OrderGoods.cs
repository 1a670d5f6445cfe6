/*
 * Stores one line of an order: goods and SKU codes, names and thumbnail, prices, quantity, and the
 * money taken off by each promotion type. It also holds points, distribution users, and the line's
 * order and after-sales status. Every amount is a decimal(18,2) column. Rows are indexed by
 * tenant, site, channel, order, goods, SKU and marketing activity. The constructor takes identity,
 * goods and price fields positionally, then a long tail of optional promotion and split amounts,
 * and assigns each one straight to its matching property. ABP's soft-delete and tenant filters
 * apply through ISoftDelete and IMultiTenant.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Common;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Order
{
    /// <summary>
    /// 订单商品表
    /// </summary>

    [Index(nameof(TenantId))]
    [Index(nameof(SiteCode))]
    [Index(nameof(ChannelCode))]
    [Index(nameof(OrderId))]
    [Index(nameof(GoodsId))]
    [Index(nameof(SKUId))]
    [Index(nameof(MarketingId))]
    public class OrderGoods : Entity<Guid>, ISoftDelete, IMultiTenant
    {
        /// <summary>
        /// The constructor does not set this, so it stays null until something else assigns it.
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// The public setter lets soft deletion mark the row from outside the assembly, and true
        /// hides the row from ABP's filtered queries.
        /// </summary>
        public bool IsDeleted { get; set; }

        public Guid SiteId { get; internal set; }

        /// <summary>
        /// 商家编码
        /// </summary>
        [MaxLength(50)]
        public string SiteCode { get; internal set; }

        /// <summary>
        /// Site and channel each keep both an id and a code, but only the codes are indexed, so
        /// indexed lookups go through SiteCode and ChannelCode.
        /// </summary>
        public Guid ChannelId { get; internal set; }

        /// <summary>
        /// 渠道编码
        /// </summary>
        [MaxLength(50)]
        public string ChannelCode { get; internal set; }

        /// <summary>
        /// OrderId links the line to its order and is indexed. OrderNo is a plain copy of the
        /// number.
        /// </summary>
        public Guid OrderId { get; internal set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        [MaxLength(32)]
        public string OrderNo { get; internal set; }

        public Guid UserId { get; internal set; }

        /// <summary>
        /// 商品Id
        /// </summary>
        public Guid GoodsId { get; internal set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        [MaxLength(50)]
        public string GoodsCode { get; internal set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        [MaxLength(200)]
        public string GoodsName { get; internal set; }

        /// <summary>
        /// SKUId
        /// </summary>
        public Guid SKUId { get; internal set; }

        /// <summary>
        /// SKU编码
        /// </summary>
        [MaxLength(50)]
        public string SKUCode { get; internal set; }

        /// <summary>
        /// SKU名称，这里单独显示使用的部分
        /// </summary>
        [MaxLength(200)]
        public string SKUName { get; internal set; }

        /// <summary>
        /// 标题
        /// </summary>
        [MaxLength(200)]
        public string Title { get; internal set; }

        /// <summary>
        /// SKU缩略图
        /// </summary>
        [MaxLength(1000)]
        public string SKUThumb { get; internal set; }

        /// <summary>
        /// SKU规格说明
        /// </summary>
        [MaxLength(200)]
        public string Specifications { get; internal set; }

        /// <summary>
        /// 商品类型
        /// </summary>
        public GoodsType Type { get; internal set; }

        /// <summary>
        /// 成本价格
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal CostPrice { get; internal set; }

        /// <summary>
        /// 商品价格
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal Price { get; internal set; }

        /// <summary>
        /// 权益卡价格
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal EquityCardPrice { get; internal set; }

        /// <summary>
        /// 权益卡
        /// </summary>
        public string EquityCard { get; internal set; }

        /// <summary>
        /// 商品实际价格
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal ActualPrice { get; internal set; }

        /// <summary>
        /// 数量
        /// </summary>
        [Range(0, int.MaxValue)]
        public int Count { get; internal set; }

        /// <summary>
        /// 是否赠品
        /// </summary>
        public bool IsGift { get; internal set; }

        /// <summary>
        /// 优惠金额（总金额）
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal PromotionMoney { get; internal set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public OrderStatus OrderStatus { get; internal set; }

        /// <summary>
        /// 售后状态
        /// </summary>
        public AfterSaleStatus AfterSaleStatus { get; internal set; }

        /// <summary>
        /// 积分抵扣金额
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal PointsDeductionMoney { get; internal set; }

        /// <summary>
        /// 使用的积分数
        /// </summary>
        [Range(0, int.MaxValue)]
        public int UsedPoints { get; internal set; }

        /// <summary>
        /// 一级分销人
        /// </summary>
        public Guid? FirstDistributionUserId { get; internal set; }

        /// <summary>
        /// 二级分销人
        /// </summary>
        public Guid? SecondDistributionUserId { get; internal set; }

        /// <summary>
        /// 是否参与分销
        /// </summary>
        public bool IsDistribution { get; internal set; }

        /// <summary>
        /// 满折
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal FullMuchDiscountAmount { get; internal set; }

        /// <summary>
        /// 第n件折扣
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal NthDiscountAmount { get; internal set; }

        /// <summary>
        /// 组合包促销金额
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal PackageDiscountAmount { get; internal set; }

        /// <summary>
        /// 限时购活动金额
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal TimeLimitAmount { get; internal set; }

        /// <summary>
        /// 拼团活动价
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal GroupBuyDiscountAmount { get; internal set; }

        /// <summary>
        /// 加价购
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal ExtraBuyAmount { get; internal set; }

        /// <summary>
        /// 秒杀
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal SecKillAmount { get; internal set; }

        /// <summary>
        /// 活动编号
        /// </summary>
        public Guid? MarketingId { get; internal set; }

        /// <summary>
        /// 订单商品类型
        /// </summary>
        public OrderGoodsType OrderGoodsType { get; internal set; }

        /// <summary>
        /// 活动数量
        /// </summary>
        [Range(0, int.MaxValue)]
        public int MarketingCount { get; internal set; }

        /// <summary>
        /// 活动金额
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal MarketingAmount { get; internal set; }

        /// <summary>
        /// 活动之前金额
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal MarketingBeforeAmount { get; internal set; }

        /// <summary>
        /// 非活动数量
        /// </summary>
        [Range(0, int.MaxValue)]
        public int NormalCount { get; internal set; }

        /// <summary>
        /// 非活动（特惠）金额
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal NormalAmount { get; internal set; }

        /// <summary>
        /// 活动之前金额
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal NormalBeforeAmount { get; internal set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; internal set; }

        /// <summary>
        /// 调价前金额
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal AdjustBeforeMoney { get; internal set; }

        /// <summary>
        /// 调价格
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal AdjustMoney { get; internal set; }

        /// <summary>
        /// EF Core uses this to create instances from rows.
        /// </summary>
        protected OrderGoods() { }

        /// <summary>
        /// Only the parameters up to createTime are required. The rest default to zero or empty
        /// strings, with Received as the default order status and the zero value for
        /// AfterSaleStatus and OrderGoodsType. Because many int and decimal parameters sit side by
        /// side, named arguments are the reliable way to set the optional ones without shifting
        /// values into neighbouring fields.
        /// </summary>
        public OrderGoods(Guid id
            , Guid siteId
            , string siteCode
            , Guid channelId
            , string channelCode
            , Guid orderId
            , string orderNo
            , Guid userId
            , Guid goodsId
            , string goodsCode
            , string goodsName
            , Guid skuId
            , string skuCode
            , string skuName
            , string skuThumb
            , GoodsType type
            , decimal costPrice
            , decimal price
            , int count
            , bool isGift
            , decimal promotionMoney
            , Guid? firstDistributionUserId
            , Guid? secondDistributionUserId
            , Guid? marketingId
            , DateTime createTime
            , OrderStatus orderStatus = OrderStatus.Received
            , decimal equityCardPrice = 0//权益卡价格
            , string equityCard = ""//权益卡
            , decimal actualPrice = 0//商品实际价格，优惠后
            , string specifications = ""
            , AfterSaleStatus afterSaleStatus = 0
            , decimal pointsDeductionMoney = 0
            , int usedPoints = 0
            , bool isDistribution = false
            , decimal fullMuchDiscountAmount = 0//满折
            , decimal nthDiscountAmount = 0//第n件折扣
            , decimal packageDiscountAmount = 0//组合包促销金额
            , decimal timeLimitAmount = 0//限时购活动金额
            , decimal groupBuyDiscountAmount = 0//拼团活动价
            , decimal extraBuyAmount = 0//加价购
            , decimal secKillAmount = 0//秒杀
            , OrderGoodsType orderGoodsType = 0//订单商品类型
            , string title = ""
            , int normalCount = 0
            , decimal normalAmount = 0
            , decimal normalBeforeAmount = 0
            , int marketingCount = 0
            , decimal marketingAmount = 0
            , decimal marketingBeforeAmount = 0
            , decimal adjustBeforeMoney = 0//调价前金额
            , decimal adjustMoney = 0//调价格
        ) : base(id)
        {
            // Arguments are copied in without validation, so negative amounts are stored as given.
            // The Range attributes only take effect where DataAnnotations validation is run.
            SiteId = siteId;
            SiteCode = siteCode;
            ChannelId = channelId;
            ChannelCode = channelCode;
            OrderId = orderId;
            OrderNo = orderNo;
            UserId = userId;
            GoodsId = goodsId;
            GoodsCode = goodsCode;
            GoodsName = goodsName;
            SKUId = skuId;
            SKUCode = skuCode;
            SKUName = skuName;
            SKUThumb = skuThumb;
            Type = type;
            CostPrice = costPrice;
            Price = price;
            // A count of 0 is accepted here and also passes the Range attribute, whose lower bound
            // is 0.
            Count = count;
            IsGift = isGift;
            // PromotionMoney is a separate total for the line. The constructor does not add the
            // per-type promotion amounts below into it.
            PromotionMoney = promotionMoney;
            FirstDistributionUserId = firstDistributionUserId;
            SecondDistributionUserId = secondDistributionUserId;
            OrderStatus = orderStatus;
            EquityCardPrice = equityCardPrice;
            // When omitted, EquityCard is stored as an empty string rather than null.
            EquityCard = equityCard;
            // When omitted, ActualPrice is stored as 0 rather than copied from Price.
            ActualPrice = actualPrice;
            Specifications = specifications;
            AfterSaleStatus = afterSaleStatus;
            // Points and their money value are separate arguments, and neither is derived from the
            // other.
            PointsDeductionMoney = pointsDeductionMoney;
            // IsDistribution defaults to false even when distribution user ids are passed, so
            // passing those two ids alone leaves it false.
            UsedPoints = usedPoints;
            IsDistribution = isDistribution;
            FullMuchDiscountAmount = fullMuchDiscountAmount;
            NthDiscountAmount = nthDiscountAmount;
            PackageDiscountAmount = packageDiscountAmount;
            TimeLimitAmount = timeLimitAmount;
            GroupBuyDiscountAmount = groupBuyDiscountAmount;
            ExtraBuyAmount = extraBuyAmount;
            SecKillAmount = secKillAmount;
            // MarketingId is a required positional parameter but nullable, so lines with no
            // activity pass null.
            MarketingId = marketingId;
            OrderGoodsType = orderGoodsType;
            Title = title;
            // The normal and marketing fields split the line into non-activity and activity parts,
            // and the caller's split is stored as is. For example, Count 3 with MarketingCount 1
            // and NormalCount 2 is kept exactly, and nothing checks that the two counts add up to
            // Count.
            NormalCount = normalCount;
            NormalAmount = normalAmount;
            NormalBeforeAmount = normalBeforeAmount;
            MarketingCount = marketingCount;
            MarketingAmount = marketingAmount;
            MarketingBeforeAmount = marketingBeforeAmount;
            // CreateTime comes from the caller here, unlike OrderAdjustPriceLog, which reads the
            // clock itself.
            CreateTime = createTime;
            // This adjustment pair has the same shape as the columns on OrderAdjustPriceLog, but
            // this constructor writes no log row.
            AdjustBeforeMoney = adjustBeforeMoney;
            AdjustMoney = adjustMoney;
        }
    }
}
