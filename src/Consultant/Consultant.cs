using System;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Consultant
{
    /// <summary>
    /// 专属服务顾问实体类
    /// </summary>
    public class Consultant : Entity<System.Guid>, IMultiTenant, ISoftDelete
    {
        /// <summary>
        /// 逻辑删除
        /// </summary>
        public bool IsDeleted { get; set; }
        /// <summary>
        /// 多租户ID
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// 站点 ID
        /// </summary>
        public Guid SiteId { get; set; }

        /// <summary>
        /// 站点编码
        /// </summary>
        public string SiteCode { get; set; }

        /// <summary>
        /// 专属客服企微昵称
        /// </summary>
        public string WeChatWorkNickName { get; set; }

        /// <summary>
        /// 专属服务顾问姓名
        /// </summary>
        public string ConsultantName { get; set; }
        /// <summary>
        /// 专属服务顾问手机号
        /// </summary>
        public string ConsultantMobile { get; set; }

        /// <summary>
        /// 专属服务顾问用户UnionId
        /// </summary>
        public string ConsultantUnionId { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public Status Status { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        protected Consultant()
        {//仅做序列化
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="siteId"></param>
        /// <param name="siteCode"></param>
        /// <param name="weChatWorkNickName"></param>
        /// <param name="consultantName"></param>
        /// <param name="consultantMobile"></param>
        /// <param name="consultantUnionId"></param>
        /// <param name="status"></param>
        /// <param name="createTime"></param>
        public Consultant
        (
            System.Guid id,
            System.Guid siteId,
            string siteCode,
            string weChatWorkNickName,
            string consultantName,
            string consultantMobile,
            string consultantUnionId,
            Status status,
            DateTime createTime
        ) : base(id)
        {
            // All setters are public, so these values can also change after construction. TenantId
            // and IsDeleted are not set here.
            SiteId = siteId;
            SiteCode = siteCode;
            WeChatWorkNickName = weChatWorkNickName;
            ConsultantName = consultantName;
            ConsultantMobile = consultantMobile;
            // ConsultantUnionId stores the consultant's UnionId.
            ConsultantUnionId = consultantUnionId;
            Status = status;
            // CreateTime is passed in by the caller rather than taken from the clock here.
            CreateTime = createTime;
        }
    }
}
