/*
 * Persisted record of one goods SKU in a time-limited promotion, optionally tied to a promotion
 * session, with its discount, reduction amount, promotional price and stock. All properties except
 * TenantId and IsDeleted have internal setters, so after construction they can only be changed
 * from within the same assembly. It is soft-deletable and tenant-scoped through ABP's ISoftDelete
 * and IMultiTenant, which by default filter deleted rows and other tenants' rows out of queries.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 限时商品
    /// </summary>
    public class TimeLimitPromotionGoods : Entity<Guid>, ISoftDelete, IMultiTenant
    {
        /// <summary>
        /// The constructor does not set TenantId, so it stays null unless it is assigned elsewhere.
        /// </summary>
        public Guid? TenantId { get; set; }
        /// <summary>
        /// 站点Id
        /// </summary>
        public Guid SiteId { get; internal set; }
        /// <summary>
        ///站点code
        /// </summary>
        [MaxLength(50)]
        public String SiteCode { get; internal set; }
        /// <summary>
        /// 模块Id
        /// </summary>
        public Guid ChannelId { get; internal set; }
        /// <summary>
        /// 模块Code
        /// </summary>
        [MaxLength(50)]
        public String ChannelCode { get; internal set; }

        /// <summary>
        /// 限时促销Id
        /// </summary>
        public Guid TLPId { get; internal set; } 
         
        /// <summary>
        /// 限时促销场次Id
        /// </summary>
        public Guid? TLPSessionId { get; internal set; }
        /// <summary>
        /// 商品Id
        /// </summary>

        public  Guid GoodsId { get; internal set; }
        /// <summary>
        /// 商品skuId
        /// </summary>
        public  Guid SkuId { get; internal set; }
        /// <summary>
        /// 折扣
        /// </summary>
        public float  Discount { get; internal set; }
        /// <summary>
        /// 减免金额
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal ReduceMoney { get; internal set; }
        /// <summary>
        /// 限时价格
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal PresentPrice { get; internal set; }
        /// <summary>
        /// 库存
        /// </summary>
        public int Stock { get; internal set; }
        /// <summary>
        /// This attribute sits above the doc comment but still applies to HtmlUrl, capping it at
        /// 600 characters.
        /// </summary>
        [MaxLength(600)]
        /// <summary>
        /// 预览Html
        /// </summary>
        public String HtmlUrl { get; internal set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int  Sort { get; internal set; }
        /// <summary>
        /// 主要商品
        /// </summary>
        public bool IsDefault  { get; internal set; }
        /// <summary>
        /// 是否删除
        /// </summary>
        public bool IsDeleted  { get; set; } 
     
 
 
      

        /// <summary>
        /// Parameterless constructor for the data layer to materialize rows. It leaves every
        /// property at its default.
        /// </summary>
        protected TimeLimitPromotionGoods()
        {

        }

        /// <summary>
        /// The argument order differs from the property order: channel and site values come after
        /// the pricing fields, so positional callers must follow this list. TenantId is not set and
        /// IsDeleted starts false.
        /// </summary>
        public TimeLimitPromotionGoods(Guid id, Guid tLPId,
            Guid? tLPSessionId,
            Guid goodsId,
            Guid skuId,
            float discount,
            decimal reduceMoney,
            decimal presentPrice,
            int stock,
            string htmlUrl,
            int sort,
            Guid channelId,
            string channelCode,
            Guid siteId,
            string siteCode,
            bool isDefault) :base(id)
        {
            TLPId = tLPId;
            TLPSessionId = tLPSessionId;
            GoodsId = goodsId;
            SkuId = skuId;
            // Discount is a float, while ReduceMoney and PresentPrice are decimals stored with two
            // decimal places.
            Discount = discount;
            ReduceMoney = reduceMoney;
            PresentPrice = presentPrice;
            Stock = stock;
            HtmlUrl = htmlUrl;
            Sort = sort;

            ChannelId = channelId;
            ChannelCode = channelCode;
            SiteId = siteId;
            SiteCode = siteCode;
            IsDefault = isDefault;
        }
    }
}
