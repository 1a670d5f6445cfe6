/*
 * Entity for one change to a user's points within a site and tenant. It holds the amount, the
 * balances before and after, the source, the type, a creation time, an expiry time and how much of
 * the amount is still unspent. The Index attributes ask EF Core for database indexes on TenantId,
 * SiteCode and UserId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;
namespace QuaviNia.XTime.Shop.User
{
    [Index(nameof(TenantId))]
    [Index(nameof(SiteCode))]
    [Index(nameof(UserId))]
    public class UserPoints : Entity<Guid>, IMultiTenant, ISoftDelete
    {
        /// <summary>
        /// Null marks a host record under ABP multi-tenancy rather than a record owned by a tenant.
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// Set by ABP soft deletion in place of removing the row.
        /// </summary>
        public bool IsDeleted { get; set; }
        /// <summary>
        /// 站点ID
        /// </summary>
        public Guid SiteId { get; internal set; }
        /// <summary>
        /// 站点编码
        /// </summary>
        [MaxLength(50)]
        public string SiteCode { get; internal set; }
        /// <summary>
        /// 用户Id
        /// </summary>
        public Guid UserId { get; internal set; }
        /// <summary>
        /// 变动积分
        /// </summary>
        public int AddPoints { get; internal set; }
        /// <summary>
        /// 原积分
        /// </summary>
        public int OldPoints { get; internal set; }
        /// <summary>
        /// 新积分
        /// </summary>
        public int NewPoints { get; internal set; }
        /// <summary>
        /// 说明 开放注册,扣除积分
        /// </summary>
        [MaxLength(500)]
        public string Synopsis { get; internal set; }
        /// <summary>
        /// 来源
        /// </summary>
        public PointSource Source { get; internal set; }
        /// <summary>
        /// 积分类型
        /// </summary>
        public PointsType Type { get; internal set; } = PointsType.Income;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; internal set; }
        /// <summary>
        /// 清零时间
        /// </summary>
        public DateTime EndTime { get; internal set; }
        /// <summary>
        /// 剩余积分
        /// </summary>
        public int RemainderPoints { get; internal set; }

        /// <summary>
        /// Protected so persistence can build instances from stored rows.
        /// </summary>
        protected UserPoints() { }

        /// <summary>
        /// Internal, so code outside the assembly creates records through
        /// UserPointsManager.CreateAsync, which fills in the times and the balance.
        /// </summary>
        internal UserPoints(Guid id,
            Guid siteId,
            string siteCode,
            Guid userId,
            int addPoints,
            int oldPoints,
            int newPoints,
            string synopsis,
            PointSource source,
            DateTime createTime,
            DateTime endTime,
            int remainderPoints,
            PointsType type= PointsType.Income
            ) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            UserId = userId;
            AddPoints = addPoints;
            OldPoints = oldPoints;
            NewPoints = newPoints;
            Synopsis = synopsis;
            Source = source;
            CreateTime = createTime;
            EndTime = endTime;
            RemainderPoints = remainderPoints;
            // Assigned last, so it replaces the Income initializer; callers that leave out the
            // argument still get Income.
            Type = type;
        }
    }
}
