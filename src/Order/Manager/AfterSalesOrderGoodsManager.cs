/*
 * Builds an after-sales order goods record from the caller's values and resolves its site and
 * channel. CreateAsync constructs the entity with a fresh id, empty site and channel ids and the
 * current local time. SetSiteCodeAsync and SetChannelCodeAsync then look up the site and the
 * channel by code through the two injected repositories and copy the stored id and code onto the
 * entity. A site or channel code that matches nothing stops creation with
 * DataNotExistsErrorException. The entity is only returned; nothing here saves it to a repository.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Order.Manager
{
    /// <summary>
    /// 售后订单-服务
    /// </summary>
    public class AfterSalesOrderGoodsManager : CustomDomainService
    {
        /// <summary>
        /// Queried by code in SetSiteCodeAsync to fill the entity's site id and code.
        /// </summary>
        private readonly ISitesRepository _sitesRepository;
        private readonly IChannelsRepository _channelRepository;
        public AfterSalesOrderGoodsManager(ISitesRepository sitesRepository, IChannelsRepository channelRepository)
        {
            _sitesRepository = sitesRepository;
            _channelRepository = channelRepository;
        }

        /// <summary>
        /// 创建-售后订单商品
        /// </summary>
        /// <param name="siteCode"></param>
        /// <param name="channelCode"></param>
        /// <param name="afterSalesOrderId"></param>
        /// <param name="afterSalesOrderNo"></param>
        /// <param name="goodsId"></param>
        /// <param name="goodsCode"></param>
        /// <param name="goodsName"></param>
        /// <param name="skuId"></param>
        /// <param name="skuCode"></param>
        /// <param name="skuName"></param>
        /// <param name="title"></param>
        /// <param name="skuThumb"></param>
        /// <param name="specifications"></param>
        /// <param name="type"></param>
        /// <param name="isGift"></param>
        /// <param name="count"></param>
        /// <param name="actualPrice"></param>
        /// <param name="usedPoints"></param>
        /// <returns></returns>
        public async Task<AfterSalesOrderGoods> CreateAsync(string siteCode,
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
            int usedPoints
        )
        {
            // Site and channel ids start as Guid.Empty and are filled in by the lookups below; the
            // timestamp is DateTime.Now, so it is local server time, not UTC.
            AfterSalesOrderGoods shopAfterSalesOrderGoods = new(
                GuidGenerator.Create(),//id
                Guid.Empty,//siteId
                siteCode,//站点编码
                Guid.Empty,//channelId
                channelCode,//渠道编码
                afterSalesOrderId,//售后订单id
                afterSalesOrderNo,//售后订单号
                goodsId,//商品id
                goodsCode,//商品编码
                goodsName,//商品名称
                skuId,//skuId
                skuCode,//skuCode
                skuName,//skuName
                title,//标题
                skuThumb,//规格图片
                specifications,//规格
                type,//商品类型
                isGift,//是否赠品
                count,//数量
                actualPrice,//实际金额
                usedPoints,//消费积分
                DateTime.Now//售后订单创建时间
                );

            #region SetSiteCode

            // The site is resolved before the channel, so if the site code matches nothing the
            // exception is thrown and the channel repository is never queried.
            await SetSiteCodeAsync(shopAfterSalesOrderGoods, siteCode).ConfigureAwait(false);

            #endregion

            #region SetChannelCode

            await SetChannelCodeAsync(shopAfterSalesOrderGoods, channelCode).ConfigureAwait(false);

            #endregion

            return shopAfterSalesOrderGoods;
        }


        #region private Func

        /// <summary>
        /// 设置站点编码
        /// </summary>
        /// <param name="shopAfterSalesOrderGoods"></param>
        /// <param name="siteCode"></param>
        /// <returns></returns>
        /// <exception cref="DataNotExistsErrorException"></exception>
        private async Task SetSiteCodeAsync(AfterSalesOrderGoods shopAfterSalesOrderGoods, string siteCode)
        {
            // Matches on code equality; an unmatched siteCode yields null and leads to the
            // exception below.
            var site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false);

            if (site == null)
            {
                throw new DataNotExistsErrorException(nameof(site));
            }

            // Both id and code are overwritten from the stored site, replacing the Guid.Empty id
            // and the code passed to the constructor.
            shopAfterSalesOrderGoods.SiteId = site.Id;

            shopAfterSalesOrderGoods.SiteCode = site.Code;
        }


        /// <summary>
        /// 设置渠道编码
        /// </summary>
        /// <param name="shopAfterSalesOrderGoods"></param>
        /// <param name="channelCode"></param>
        /// <returns></returns>
        /// <exception cref="DataNotExistsErrorException"></exception>
        private async Task SetChannelCodeAsync(AfterSalesOrderGoods shopAfterSalesOrderGoods, string channelCode)
        {
            // Same lookup pattern as the site step, run against the channel repository.
            var channel = await _channelRepository.FindAsync(x => x.Code == channelCode).ConfigureAwait(false);

            if (channel == null)
            {
                throw new DataNotExistsErrorException(nameof(channel));
            }

            // Replaces the Guid.Empty channel id set at construction; without this step the
            // returned entity would keep an empty channel id.
            shopAfterSalesOrderGoods.ChannelId = channel.Id;

            shopAfterSalesOrderGoods.ChannelCode = channel.Code;
        }

        #endregion
    }
}
