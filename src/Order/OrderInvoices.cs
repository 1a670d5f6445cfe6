/*
 * Holds the invoice request for a single order: the title type, the issuing type, tax details,
 * mailing cost and the contact data used to send the invoice. Because it implements ISoftDelete
 * and IMultiTenant, ABP's data filters hide rows whose IsDeleted is true or whose TenantId differs
 * from the current tenant. The public constructor copies every argument into a property and sets
 * nothing else, and every setter is public, so any code can change a field after creation.
 */
using System;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Common.Enum.Invoice;

namespace QuaviNia.XTime.Shop.Order
{
    /// <summary>
    /// The entity points to its order only through OrderId; it declares no navigation property and
    /// no index attributes, unlike most entities in this namespace.
    /// </summary>
    public class OrderInvoices : Entity<Guid>, ISoftDelete, IMultiTenant
    {
        /// <summary>
        /// 租户ID
        /// </summary>
        public Guid? TenantId { get; set; }
        /// <summary>
        /// 站点Id
        /// </summary>
        public Guid SiteId { get; set; }
        /// <summary>
        /// SiteCode has no MaxLength, so its column size is left to the ORM's default for strings.
        /// </summary>
        public string SiteCode { get; set; }
        /// <summary>
        /// 是否已删除
        /// </summary>
        public bool IsDeleted { get; set; }


        /// <summary>
        /// 订单Id
        /// </summary>
        public Guid OrderId { get; set; }
        /// <summary>
        /// 抬头类型：1、个人 2、公司
        /// </summary>
        public InvoiceTitleType Type { get; set; }
        /// <summary>
        /// 发票开具类型：1、电子发票 2、纸质发票
        /// </summary>
        public InvoiceType InvoiceType { get; set; }
        /// <summary>
        /// 抬头
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 税务编号
        /// </summary>
        public string TaxpayerNo { get; set; }
        /// <summary>
        /// 税率
        /// </summary>
        public float TaxRate { get; set; }
        /// <summary>
        /// 发票内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 邮寄费用
        /// </summary>
        public float DeliveryMoney { get; set; }

        /// <summary>
        /// 收件地址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string Moblie { get; set; }

        /// <summary>
        /// 邮箱
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// 是否是税率发票
        /// </summary>
        public bool IsTaxInvoice { get; set; }
        /// <summary>
        /// The protected parameterless constructor lets EF Core materialize rows, while application
        /// code has to use the full constructor.
        /// </summary>
        protected OrderInvoices()
        {

        }
        /// <summary>
        /// Unlike most sibling entities, this constructor takes tenantId and isDeleted as
        /// arguments, so a caller can create a record that is already soft-deleted and therefore
        /// filtered out.
        /// </summary>
        public OrderInvoices(Guid id,
         Guid? tenantId,
         Guid siteId,
         string siteCode,
         bool isDeleted,
         Guid orderId,
         InvoiceTitleType type,
         InvoiceType invoiceType,
         string title,
         string taxpayerNo,
         float taxRate,
         string content,
         float deliveryMoney,
         string address,
         string userName,
         string moblie,
         string email, bool isTaxInvoice) : base(id)
        {
            TenantId = tenantId;
            SiteId = siteId;
            SiteCode = siteCode;
            IsDeleted = isDeleted;
            OrderId = orderId;
            Type = type;
            InvoiceType = invoiceType;
            Title = title;
            TaxpayerNo = taxpayerNo;
            // TaxRate and DeliveryMoney are float, so a value such as 0.13 is held as the nearest
            // binary approximation rather than exactly, as decimal would hold it.
            TaxRate = taxRate;
            Content = content;
            DeliveryMoney = deliveryMoney;
            Address = address;
            UserName = userName;
            Moblie = moblie;
            Email = email;
            IsTaxInvoice = isTaxInvoice;
        }
    }
}
