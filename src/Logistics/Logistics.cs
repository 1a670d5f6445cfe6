/*
 * Logistics entity holding a name, a code, a description, the site it belongs to and a sort order;
 * its properties are writable only from their own assembly, where LogisticsManager sets them after
 * checking the site and the code.
 */
using System;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
namespace QuaviNia.XTime.Shop.Logistics
{
    public class Logistics : Entity<Guid>, ISoftDelete, IMultiTenant
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; internal set; }
        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; internal set; }
        /// <summary>
        /// 物流描述
        /// </summary>
        public string Snopisys { get; internal set; }
        /// <summary>
        /// 站点编码
        /// </summary>
        public string SiteCode { get; internal set; }
        /// <summary>
        /// 站点ID
        /// </summary>
        public Guid SiteId { get; internal set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; internal set; }

        public bool IsDeleted { get; set; }

        public Guid? TenantId { get; set; }

        /// <summary>
        /// Protected so persistence can build instances from stored rows, while other code must
        /// supply every value through the constructor below.
        /// </summary>
        protected Logistics() { }

        public Logistics(Guid id, string name, string code, string snopisys, Guid siteId, string siteCode, int sort) : base(id)
        {
            Name = name;
            Code = code;
            Snopisys = snopisys;
            SiteId = siteId;
            SiteCode = siteCode;
            Sort = sort;
        }
    }
}
