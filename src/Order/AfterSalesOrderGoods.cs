/*
 * Defines the stored row for one goods line of an after-sales order. The row is keyed by its own
 * Guid and tied to the order through AfterSalesOrderId and a copied AfterSalesOrderNo. Site,
 * channel, goods and SKU are each held as an id plus code and name text, so a row carries its own
 * display values. Every field except TenantId and IsDeleted is set once by the public constructor.
 * After that, only code in the same assembly can change those fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Order
{
    /// <summary>
    /// EF Core creates a separate single-column, non-unique index for each Index attribute. Through
    /// ISoftDelete and IMultiTenant, ABP's default query filters hide rows whose IsDeleted is true
    /// and rows of other tenants.
    /// </summary>
    [Index(nameof(TenantId))]
    [Index(nameof(SiteCode))]
    [Index(nameof(ChannelCode))]
    [Index(nameof(AfterSalesOrderId))]
    [Index(nameof(GoodsId))]
    [Index(nameof(SkuId))]
    public class AfterSalesOrderGoods : Entity<Guid>, ISoftDelete, IMultiTenant
    {
        /// <summary>
        /// Has a public setter and is not set by the constructor; null stands for the host side in
        /// ABP's multi-tenancy.
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// Soft-delete flag: deleting through an ABP repository sets it to true instead of removing
        /// the row, and filtered queries skip such rows.
        /// </summary>
        public bool IsDeleted { get; set; }

        public Guid SiteId { get; internal set; }

        [MaxLength(50)]
        public string SiteCode { get; internal set; }

        public Guid ChannelId { get; internal set; }

        [MaxLength(50)]
        public string ChannelCode { get; internal set; }

        public Guid AfterSalesOrderId { get; internal set; }

        /// <summary>
        /// 售后单编号
        /// </summary>
        [MaxLength(32)]
        public string AfterSalesOrderNo { get; internal set; }

        public Guid GoodsId { get; internal set; }

        [MaxLength(50)]
        public string GoodsCode { get; internal set; }

        [MaxLength(200)]
        public string GoodsName { get; internal set; }

        public Guid SkuId { get; internal set; }

        [MaxLength(50)]
        public string SkuCode { get; internal set; }

        [MaxLength(200)]
        public string SkuName { get; internal set; }

        [MaxLength(200)]
        public string Title { get; internal set; }

        [MaxLength(1000)]
        public string SkuThumb { get; internal set; }

        [MaxLength(200)]
        public string Specifications { get; internal set; }

        public GoodsType Type { get; internal set; }

        public bool IsGift { get; internal set; }

        /// <summary>
        /// Range only declares 0 to int.MaxValue for validation; the constructor assigns count as
        /// given.
        /// </summary>
        [Range(0, int.MaxValue)]
        public int Count { get; internal set; }

        /// <summary>
        /// Stored as decimal(18,2), which allows up to 16 digits before the point and 2 after it.
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        [Range(0, (double)decimal.MaxValue)]
        public decimal ActualPrice { get; internal set; }

        /// <summary>
        /// Has the same validation range as Count, and the constructor also assigns it without a
        /// check.
        /// </summary>
        [Range(0, int.MaxValue)]
        public int UsedPoints { get; internal set; }

        public DateTime CreateTime { get; internal set; }

        /// <summary>
        /// Parameterless constructor for EF Core to materialize rows; it is protected, so other
        /// code has to use the full constructor.
        /// </summary>
        protected AfterSalesOrderGoods() { }

        /// <summary>
        /// Copies each argument to the property of the same name and passes id to the base entity;
        /// TenantId and IsDeleted keep their defaults, null and false.
        /// </summary>
        public AfterSalesOrderGoods(
          Guid id,
          Guid siteId,
          string siteCode,
          Guid channelId,
          string channelCode,
          Guid afterSalesOrderId,
          string afterSalesOrderNo,
          Guid goodsId,
          string goodsCode,
          string goodsName,
          Guid skuId,
          string skuCode,
          string skuName,
          string title,
          string skuThumb,
          string specifications,
          GoodsType type,
          bool isGift,
          int count,
          decimal actualPrice,
          int usedPoints,
          DateTime createTime) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            ChannelId = channelId;
            ChannelCode = channelCode;
            AfterSalesOrderId = afterSalesOrderId;
            AfterSalesOrderNo = afterSalesOrderNo;
            GoodsId = goodsId;
            GoodsCode = goodsCode;
            GoodsName = goodsName;
            SkuId = skuId;
            SkuCode = skuCode;
            SkuName = skuName;
            Title = title;
            SkuThumb = skuThumb;
            Specifications = specifications;
            Type = type;
            IsGift = isGift;
            Count = count;
            ActualPrice = actualPrice;
            UsedPoints = usedPoints;
            CreateTime = createTime;
        }
    }
}
