using System;
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Consultant
{
    /// <summary>
    /// 专属服务顾问绑定用户实体类
    /// </summary>
    public class ConsultantUser : Entity<System.Guid>
    {
        /// <summary>
        /// 站点 ID
        /// </summary>
        public Guid SiteId { get; set; }

        /// <summary>
        /// 站点编码
        /// </summary>
        public string SiteCode { get; set; }

        /// <summary>
        /// 专属服务顾问ID
        /// </summary>
        public System.Guid ConsultantId { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        public System.Guid UserId { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        protected ConsultantUser()
        {//仅做序列化
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="siteId"></param>
        /// <param name="siteCode"></param>
        /// <param name="consultantId"></param>
        /// <param name="userId"></param>
        /// <param name="createTime"></param>
        public ConsultantUser
        (
            System.Guid id,
            System.Guid siteId,
            string siteCode,
            System.Guid consultantId,
            System.Guid userId,
            DateTime createTime
        ) : base(id)
        {
            // This type has no tenant or soft-delete interfaces, so tenant filtering and soft
            // delete do not apply to these links.
            SiteId = siteId;
            SiteCode = siteCode;
            // Links one consultant to one user. Nothing here prevents duplicate pairs or one user
            // linked to several consultants.
            ConsultantId = consultantId;
            UserId = userId;
            // CreateTime is supplied by the caller.
            CreateTime = createTime;
        }
    }
}
