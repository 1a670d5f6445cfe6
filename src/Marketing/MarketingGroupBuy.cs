/*
 * Stores one opened group-buy. It records the marketing activity and the site and channel it
 * belongs to, the leader and the order that opened the group, the goods and SKU, the required head
 * count and time limit, the start and end times, and whether the group has formed. It is a plain
 * entity with no audit fields and no soft delete, so an ABP delete removes the row. Every business
 * field has an internal setter, so only code in this assembly can change it. The indexes cover
 * tenant, site code, channel code, marketing id, goods, SKU and leader.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 拼团活动
    /// </summary>
    [Index(nameof(TenantId))]
    [Index(nameof(SiteCode))]
    [Index(nameof(ChannelCode))]
    [Index(nameof(MarketingId))]
    [Index(nameof(GoodsId))]
    [Index(nameof(SkuId))]
    [Index(nameof(GroupUser))]
    public class MarketingGroupBuy : Entity<Guid>, IMultiTenant
    {
        public Guid? TenantId { get; set; }

        /// <summary>
        /// SiteId and SiteCode are set side by side, and nothing in this class checks that they
        /// refer to the same site. The same holds for ChannelId and ChannelCode.
        /// </summary>
        public Guid SiteId { get; internal set; }
        /// <summary>
        /// 站点code(funnel微站：系统id)
        /// </summary>
        [MaxLength(50)]
        public string SiteCode { get; internal set; }

        public Guid ChannelId { get; internal set; }
        /// <summary>
        /// 渠道code(funnel渠道：系统id)
        /// </summary>
        [MaxLength(50)]
        public string ChannelCode { get; internal set; }

        /// <summary>
        /// 营销id
        /// </summary>
        public Guid MarketingId { get; internal set; }

        /// <summary>
        /// 拼团时间限制(分钟)
        /// </summary>
        [Range(0, int.MaxValue)]
        public int GroupTimeLimit { get; internal set; }

        /// <summary>
        /// 拼团所需人数
        /// </summary>
        [Range(0, int.MaxValue)]
        public int GroupNumber { get; internal set; }

        /// <summary>
        /// 是否成团
        /// </summary>
        public bool IsAssembleGroup { get; internal set; }

        /// <summary>
        /// 团长
        /// </summary>
        public Guid GroupUser { get; internal set; }

        /// <summary>
        /// UserName has no MaxLength, so EF Core maps it to the provider's default string type
        /// instead of a length-capped column.
        /// </summary>
        public string UserName { get; internal set; }


        /// <summary>
        /// 开团时间
        /// </summary>
        public DateTime CreateTime { get; internal set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; internal set; }

        /// <summary>
        /// 开团订单id
        /// </summary>
        public Guid TotalOrderId { get; internal set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public Guid GoodsId { get; internal set; }

        /// <summary>
        /// skuid
        /// </summary>
        public Guid SkuId { get; internal set; }

        /// <summary>
        /// 状态
        /// </summary>
        public ShopMarketingGroupBuyStatus Status { get; internal set; }

        /// <summary>
        /// 由Selsect方法直接加载的DTO请使用该构造器
        /// </summary>
        protected MarketingGroupBuy()
        {
        }

        /// <summary>
        /// All seventeen values come straight from the caller, and nothing is validated or derived.
        /// The Range limits on GroupTimeLimit and GroupNumber are enforced only where
        /// data-annotation validation runs, not by this constructor.
        /// </summary>
        public MarketingGroupBuy(Guid id, Guid siteId, string siteCode, Guid channelId, string channelCode, Guid marketingId, 
            int groupTimeLimit, int groupNumber, bool isAssembleGroup, Guid groupUser, string userName, DateTime createTime, 
            DateTime endTime, Guid totalOrderId, Guid goodsId, Guid skuId, ShopMarketingGroupBuyStatus status) : base(id)
        {
            SiteId = siteId;
            SiteCode = siteCode;
            ChannelId = channelId;
            ChannelCode = channelCode;
            MarketingId = marketingId;
            GroupTimeLimit = groupTimeLimit;
            GroupNumber = groupNumber;
            // IsAssembleGroup and Status are separate inputs. The constructor therefore accepts
            // any pairing of the formed flag with any status value.
            IsAssembleGroup = isAssembleGroup;
            GroupUser = groupUser;
            UserName = userName;
            CreateTime = createTime;
            // EndTime is stored as passed and is not computed from CreateTime plus GroupTimeLimit.
            // For example, a caller opening a group at 10:00 with a 30-minute limit must pass
            // 10:30 itself if the two values are to agree.
            EndTime = endTime;
            TotalOrderId = totalOrderId;
            GoodsId = goodsId;
            SkuId = skuId;
            Status = status;
        }
    }
}
