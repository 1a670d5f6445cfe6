/*
 * Logs one price adjustment on an order: the amount before the change, the adjustment, and the id
 * of the user who made it. Rows have a Guid key and are indexed by tenant, site code and order id.
 * ABP's ISoftDelete and IMultiTenant make the rows soft-deletable and tenant-filtered.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Shop.Order
{
    /// <summary>
    /// 订单调价记录
    /// </summary>

    [Index(nameof(TenantId))]
    [Index(nameof(SiteCode))]
    [Index(nameof(OrderId))]
    public class OrderAdjustPriceLog : Entity<Guid>, ISoftDelete, IMultiTenant
    {
        public Guid? TenantId { get; set; }

        public Guid SiteId { get; internal set; }

        /// <summary>
        /// 商家编码
        /// </summary>
        [MaxLength(50)]
        public string SiteCode { get; internal set; }

        public Guid OrderId { get; internal set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        [MaxLength(32)]
        public string OrderNo { get; internal set; }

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
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; internal set; }

        /// <summary>
        /// 修改用户id
        /// </summary>
        public Guid? CreateUser { get; internal set; }

        public bool IsDeleted { get; set; }

        protected OrderAdjustPriceLog() { }

        /// <summary>
        /// CreateTime is not a parameter. It is taken from DateTime.Now, the server's local clock,
        /// when the object is built rather than when it is saved.
        /// </summary>
        public OrderAdjustPriceLog(Guid id
            , Guid siteId
            , string siteCode
            , Guid orderId
            , string orderNo
            , decimal adjustBeforeMoney
            , decimal adjustMoney
            , Guid? createUser
        ) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            OrderId = orderId;
            OrderNo = orderNo;
            AdjustBeforeMoney = adjustBeforeMoney;
            // Both values are stored exactly as passed, and nothing checks AdjustMoney against
            // AdjustBeforeMoney.
            AdjustMoney = adjustMoney;
            CreateTime = DateTime.Now;
            // Because this is nullable, an adjustment can be logged with no user id.
            CreateUser = createUser;
        }
    }
}
