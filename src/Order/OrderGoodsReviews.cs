/*
 * Stores one customer review of an order goods line: message, images, video, star rating,
 * anonymity and visibility flags, reviewer name and avatar, and a merchant reply with its time. It
 * also keeps its own goods and SKU codes, names, title, thumbnail and specification text as plain
 * strings, so later edits to goods records do not change what is stored here. Rows are indexed by
 * tenant, site, channel, total order, order, order goods line and user. ABP's soft-delete and
 * tenant filters apply to them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.Order
{
    /// <summary>
    /// 订单评价表
    /// </summary>

    [Index(nameof(TenantId))]
    [Index(nameof(SiteCode))]
    [Index(nameof(ChannelCode))]
    [Index(nameof(TotalOrderId))]
    [Index(nameof(OrderId))]
    [Index(nameof(ShopOrderGoodsId))]
    [Index(nameof(UserID))]
    public class OrderGoodsReviews : Entity<Guid>, ISoftDelete, IMultiTenant
    {
        /// <summary>
        /// The constructor does not set this, so it stays null until assigned.
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// Setting this to true hides the review from queries that use ABP's soft-delete filter.
        /// IsHidden, by contrast, is an ordinary column that the filters ignore.
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Site and channel each keep both an id and a code, but only the codes carry indexes.
        /// </summary>
        public Guid SiteId { get; internal set; }

        /// <summary>
        /// 商家编码
        /// </summary>
        [MaxLength(50)]
        public string SiteCode { get; internal set; }

        public Guid ChannelId { get; internal set; }

        /// <summary>
        /// 渠道编码
        /// </summary>
        [MaxLength(50)]
        public string ChannelCode { get; internal set; }

        public Guid TotalOrderId { get; internal set; }

        public Guid OrderId { get; internal set; }

        /// <summary>
        /// Points at the OrderGoods line being reviewed. TotalOrderId and OrderId are stored
        /// alongside it, so each level can be queried through its own index.
        /// </summary>
        public Guid ShopOrderGoodsId { get; internal set; }

        /// <summary>
        /// 评价信息
        /// </summary>
        [MaxLength(200)]
        public string UserMessage { get; internal set; }

        /// <summary>
        /// 评价图片
        /// </summary>
        [MaxLength(500)]
        public string Images { get; internal set; }

        /// <summary>
        /// 评价视频
        /// </summary>
        [MaxLength(500)]
        public string Video { get; internal set; }

        /// <summary>
        /// 星级
        /// </summary>
        public int Star { get; internal set; }

        /// <summary>
        /// 是否匿名：0：实名；1：匿名
        /// </summary>
        public bool IsAnonymous { get; internal set; }

        /// <summary>
        /// 是否隐藏
        /// </summary>
        public bool IsHidden { get; internal set; }

        /// <summary>
        /// Uses the shared QuaviNia.XTime.Enum.Status, not an enum from the Shop namespace.
        /// </summary>
        public QuaviNia.XTime.Enum.Status Status { get; internal set; }

        /// <summary>
        /// The user id is stored even when IsAnonymous is true, and so are UserName and Avatar.
        /// Hiding them for anonymous reviews depends on the code that reads the row.
        /// </summary>
        public Guid UserID { get; internal set; }

        /// <summary>
        /// 用户名
        /// </summary>
        [MaxLength(200)]
        public string UserName { get; internal set; }

        /// <summary>
        /// 用户头像
        /// </summary>
        [MaxLength(500)]
        public string Avatar { get; internal set; }

        /// <summary>
        /// 商家回复
        /// </summary>
        [MaxLength(200)]
        public string BusinessReplyMessage { get; internal set; }

        /// <summary>
        /// 商家回复时间
        /// </summary>
        public DateTime BusinessReplyTime { get; internal set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; internal set; }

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
        /// 商品skuId
        /// </summary>
        public Guid SkuId { get; internal set; }

        /// <summary>
        /// 商品sku编码
        /// </summary>
        [MaxLength(50)]
        public string SkuCode { get; internal set; }

        /// <summary>
        /// 商品sku名称
        /// </summary>
        [MaxLength(200)]
        public string SkuName { get; internal set; }

        /// <summary>
        /// 显示名称
        /// </summary>
        [MaxLength(200)]
        public string Title { get; internal set; }

        /// <summary>
        /// 商品缩略图
        /// </summary>
        [MaxLength(1000)]
        public string SkuThumb { get; internal set; }

        /// <summary>
        /// 规格说明
        /// </summary>
        [MaxLength(200)]
        public string Specifications { get; internal set; }

        /// <summary>
        /// EF Core uses this to create instances from rows.
        /// </summary>
        protected OrderGoodsReviews() { }

        /// <summary>
        /// BusinessReplyTime is a non-nullable required argument, so a review created before any
        /// merchant reply still needs a value, such as default(DateTime), which is
        /// DateTime.MinValue. Star accepts any int, and neither this constructor nor an attribute
        /// applies a range to it.
        /// </summary>
        public OrderGoodsReviews(Guid id
            , Guid siteId
            , string siteCode
            , Guid channelId
            , string channelCode
            , Guid totalOrderId
            , Guid orderId
            , Guid shopOrderGoodsId
            , string userMessage
            , string images
            , string video
            , int star
            , bool isAnonymous
            , bool isHidden
            , QuaviNia.XTime.Enum.Status status
            , Guid userID
            , string userName
            , string avatar
            , string businessReplyMessage
            , DateTime businessReplyTime
            , DateTime createTime
            , Guid goodsId
            , string goodsCode
            , string goodsName
            , Guid skuId
            , string skuCode
            , string skuName
            , string title
            , string skuThumb
            , string specifications
        ) : base(id)
        {
            // Each argument goes to the property of the same name with no checks, and MaxLength
            // limits are not checked here.
            SiteId = siteId;
            SiteCode = siteCode;
            ChannelId = channelId;
            ChannelCode = channelCode;
            TotalOrderId = totalOrderId;
            OrderId = orderId;
            ShopOrderGoodsId = shopOrderGoodsId;
            UserMessage = userMessage;
            Images = images;
            Video = video;
            Star = star;
            IsAnonymous = isAnonymous;
            IsHidden = isHidden;
            Status = status;
            UserID = userID;
            UserName = userName;
            Avatar = avatar;
            BusinessReplyMessage = businessReplyMessage;
            BusinessReplyTime = businessReplyTime;
            CreateTime = createTime;
            // The goods and SKU fields from here on are independent copies, and nothing checks
            // them against GoodsId or SkuId.
            GoodsId = goodsId;
            GoodsCode = goodsCode;
            GoodsName = goodsName;
            SkuId = skuId;
            SkuCode = skuCode;
            SkuName = skuName;
            Title = title;
            SkuThumb = skuThumb;
            Specifications = specifications;
        }
    }
}
