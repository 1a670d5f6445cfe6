/*
 * Holds the delivery address captured for one order: receiver name and phone, and province, city
 * and county ids and names. It also stores the buyer's IP and a sale status. The class derives
 * from ABP's keyless Entity and overrides GetKeys to return OrderId, so the order id serves as the
 * entity's identity and the row has no id of its own. Soft-delete and tenant filters apply through
 * ISoftDelete and IMultiTenant.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Order
{
    /// <summary>
    /// 订单地点表
    /// </summary>
    public class OrderAddresses : Entity, ISoftDelete, IMultiTenant
    {
        public Guid? TenantId { get; set; }

        public bool IsDeleted { get; set; }

        public Guid SiteId { get; internal set; }

        /// <summary>
        /// 商家编码
        /// </summary>
        [MaxLength(50)]
        public string SiteCode { get; internal set; }

        /// <summary>
        /// 订单Id
        /// </summary>
        public Guid OrderId { get; internal set; }

        /// <summary>
        /// 收货人
        /// </summary>
        [MaxLength(200)]
        public string UserName { get; internal set; }

        /// <summary>
        /// 地址
        /// </summary>
        [MaxLength(500)]
        public string Address { get; internal set; }

        /// <summary>
        /// 收货人手机号
        /// </summary>
        [MaxLength(100)]
        public string Mobile { get; internal set; }

        /// <summary>
        /// 省份Id
        /// </summary>
        [Range(0, int.MaxValue)]
        public int ProvinceId { get; internal set; }

        [MaxLength(200)]
        public string ProvinceName { get; internal set; }

        /// <summary>
        /// 市Id
        /// </summary>
        [Range(0, int.MaxValue)]
        public int CityId { get; internal set; }

        [MaxLength(200)]
        public string CityName { get; internal set; }

        /// <summary>
        /// 区Id
        /// </summary>
        [Range(0, int.MaxValue)]
        public int CountyId { get; internal set; }

        [MaxLength(200)]
        public string CountyName { get; internal set; }

        /// <summary>
        /// No MaxLength is set on this string, unlike the other string columns, so its column size
        /// follows the provider's default for strings.
        /// </summary>
        public string IP { get; internal set; }

        public SaleStatus SaleStatus { get; internal set; }

        /// <summary>
        /// Because only OrderId is returned, ABP code that compares entities by their keys treats
        /// two addresses with the same order id as the same entity.
        /// </summary>
        public override object[] GetKeys()
        {
            return new object[] { OrderId };
        }

        protected OrderAddresses()
        {
        }

        /// <summary>
        /// The parameter order differs from the property order. The iP parameter comes before
        /// provinceName, cityName and countyName, so positional callers must pass the IP as the
        /// tenth argument and the three names after it.
        /// </summary>
        public OrderAddresses(Guid siteId
            , string siteCode
            , Guid orderId
            , string userName
            , string address
            , string mobile
            , int provinceId
            , int cityId
            , int countyId
            , string iP
            , string provinceName
            , string cityName
            , string countyName
            , SaleStatus saleStatus
        )
        {
            SiteId = siteId;

            SiteCode = siteCode;
            OrderId = orderId;
            UserName = userName;
            Address = address;
            Mobile = mobile;
            ProvinceId = provinceId;
            ProvinceName = provinceName;
            CityId = cityId;
            CityName = cityName;
            CountyId = countyId;
            CountyName = countyName;
            IP = iP;
            SaleStatus = saleStatus;
        }
    }
}
