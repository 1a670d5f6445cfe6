/*
 * Mirrors one product from the distribution platform for a site, channel and tenant. It holds the
 * platform item keys, the category data, the sale status, the stock figures and the display
 * fields. It is an aggregate root implementing ISoftDelete and IMultiTenant. ABP therefore filters
 * soft-deleted rows out of default queries, and limits queries to the current tenant's TenantId.
 * TenantId and IsDeleted have public setters, while every other property is set only inside this
 * assembly. The constructor does not touch TenantId or IsDeleted, so a new instance starts with a
 * null tenant and is not deleted until something sets them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.LinkedMall
{
    /// <summary>
    /// 邻里达商品
    /// </summary>
    public class LinkedMallGoods : AggregateRoot<Guid>, ISoftDelete, IMultiTenant
    {
        /// <summary>
        /// 商城ID
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// 是否删除
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// 公司ID
        /// </summary>
        public Guid SiteId { get; internal set; }

        /// <summary>
        /// 公司编码
        /// </summary>
        [MaxLength(50)]
        public string SiteCode { get; internal set; }

        /// <summary>
        /// 企业ID
        /// </summary>
        public Guid ChannelId { get; internal set; }

        /// <summary>
        /// 企业code
        /// </summary>
        [MaxLength(50)]
        public string ChannelCode { get; internal set; }

        /// <summary>
        /// 邻里达平台分销方ID
        /// </summary>
        [MaxLength(200)]
        public string DistributionMallId { get; internal set; }

        /// <summary>
        /// 邻里达远程调用的唯一条件之一
        /// </summary>
        [MaxLength(200)]
        public string LMItemId { get; internal set; }

        /// <summary>
        /// 分销商商品workId(workId、LMItemId 唯一确定某一个商品)
        /// </summary>
        public long ItemId { get; internal set; }

        /// <summary>
        /// 分销商类目ID
        /// </summary>
        public long CategoryId { get; internal set; }

        /// <summary>
        /// 分销商多类目ID
        /// </summary>
        public string CategoryIds { get; internal set; }

        /// <summary>
        /// 3c虚拟商品类目|其他
        /// </summary>
        public CategoryType Category { get; internal set; }

        /// <summary>
        /// 商品状态 1：有效 0：下架 3：作废
        /// </summary>
        public ItemStatus ItemStatus { get; internal set; }

        /// <summary>
        /// 有库存则为 库存数量用来展示
        /// </summary>
        public int Quantity { get; internal set; }

        /// <summary>
        /// 给邻里达判断库存没有作用
        /// </summary>
        public bool HasQuantity { get; internal set; }

        /// <summary>
        /// 商品显示价格
        /// </summary>
        [MaxLength(200)]
        public string PriceCentScope { get; internal set; }

        /// <summary>
        /// 分销商商品标题
        /// </summary>
        [MaxLength(500)]
        public string ItemTitle { get; internal set; }

        /// <summary>
        /// 商品主图
        /// </summary>
        [MaxLength(500)]
        public string MainPicUrl { get; internal set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; internal set; }

        /// <summary>
        /// Sets nothing. It leaves the object at defaults for code that creates an empty instance
        /// and fills it afterwards.
        /// </summary>
        protected LinkedMallGoods() { }

        /// <summary>
        /// Copies seventeen values as given after passing the id to the base. It does no validation
        /// and no derivation between fields, and it leaves TenantId and IsDeleted unset.
        /// </summary>
        internal LinkedMallGoods(Guid id, Guid siteId, string siteCode, Guid channelId, string channelCode, string distributionMallId,
            string lMItemId, long itemId, long categoryId, string categoryIds, CategoryType category, ItemStatus itemStatus,
            int quantity, bool hasQuantity, string priceCentScope, string itemTitle, string mainPicUrl, DateTime createTime) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            ChannelId = channelId;
            ChannelCode = channelCode;
            DistributionMallId = distributionMallId;
            LMItemId = lMItemId;
            ItemId = itemId;
            CategoryId = categoryId;
            CategoryIds = categoryIds;
            Category = category;
            ItemStatus = itemStatus;
            // Quantity and HasQuantity are taken separately. Nothing links them, so a caller can
            // pass Quantity 0 with HasQuantity true, or the reverse, and both are stored.
            Quantity = quantity;
            HasQuantity = hasQuantity;
            // The price is kept as a string, not a number, and no parsing or range check happens
            // here.
            PriceCentScope = priceCentScope;
            ItemTitle = itemTitle;
            MainPicUrl = mainPicUrl;
            CreateTime = createTime;
        }
    }
}
