/*
 * Stores distribution statistics for one card purchase record. Each row keeps the card, the
 * inviter, the distribution group, the layer and three money amounts: commission, invitation bonus
 * and level bonus. ABP adds tenant filtering and soft deletion. Everything is set once by the
 * internal constructor. There are no update methods, so any later change must come from
 * same-assembly code writing the internal setters.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Properties.Marketings;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 购买卡记录相关的统计数据
    /// </summary>
    public class EquityCardRecordStatisticsInfo : Entity<Guid>, IMultiTenant, ISoftDelete
    {
        /// <summary>
        /// 租户
        /// </summary>
        public Guid? TenantId { get; set; }
        /// <summary>
        /// 站点 ID
        /// </summary>
        public Guid SiteId { get; internal set; }
        /// <summary>
        /// 站点编码
        /// </summary>
        [MaxLength(CommonConsts.ZERO_FIFTY)]
        public string SiteCode { get; internal set; }

        /// <summary>
        /// 卡权益购买记录Id
        /// </summary>
        public Guid RecordId { get; internal set; }
        /// <summary>
        /// 卡权益Id
        /// </summary>
        public Guid EquityCardId { get; internal set; }
        /// <summary>
        /// 上级Id
        /// </summary>
        public Guid? InviterId { get; internal set; }
        /// <summary>
        /// 分销组Id
        /// </summary>
        public Guid? DistributionGroupId { get; internal set; }
        /// <summary>
        /// 层级关系
        /// </summary>
        public int Layer { get; internal set; }

        /// <summary>
        /// 佣金
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal Commission { get; internal set; }

        /// <summary>
        /// 邀请奖励
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal InvitedBonus { get; internal set; }
        /// <summary>
        /// 层级奖励
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal LevelBonus { get; internal set; }

        /// <summary>
        /// 是否已删除
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Parameterless constructor for EF Core materialization.
        /// </summary>
        protected EquityCardRecordStatisticsInfo() { }

        /// <summary>
        /// Assigns the arguments as given. InviterId and DistributionGroupId may be null. The three
        /// amounts are not checked for sign or scale.
        /// </summary>
        internal EquityCardRecordStatisticsInfo(
          Guid id,

          Guid siteId,
          string siteCode,
          Guid recordId,
          Guid equityCardId,
          Guid? inviterId,
          Guid? distributionGroupId,
          int layer,
          decimal commission,
          decimal invitedBonus,
          decimal levelBonus) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            RecordId = recordId;
            EquityCardId = equityCardId;
            InviterId = inviterId;
            DistributionGroupId = distributionGroupId;
            // Layer is a plain int and has no range check here.
            Layer = layer;
            // Each amount maps to a decimal(18,2) column, so the database stores it with two
            // decimal places.
            Commission = commission;
            InvitedBonus = invitedBonus;
            LevelBonus = levelBonus;
        }
    }
}
