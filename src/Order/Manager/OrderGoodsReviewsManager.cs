/*
 * Creates product reviews for order lines and changes their flags. CreateAsync builds an active
 * review with placeholder site and channel ids. SetSiteCodeAsync and SetChannelCodeAsync then
 * resolve both codes and write the real ids and stored codes back onto it. Each Update method sets
 * one field in memory and never calls a repository, so saving is left to the caller.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Order.Manager
{
    public class OrderGoodsReviewsManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;
        private readonly IChannelsRepository _channelRepository;

        public OrderGoodsReviewsManager(ISitesRepository sitesRepository, IChannelsRepository channelRepository)
        {
            _sitesRepository = sitesRepository;
            _channelRepository = channelRepository;
        }

        public async Task<OrderGoodsReviews> CreateAsync(
            string siteCode,
            string channelCode,
            Guid totalOrderId,
            Guid orderId,
            Guid shopOrderGoodsId,
            string userMessage,
            string images,
            string video,
            int star,
            bool isAnonymous,
            bool isHidden,
            Guid userID,
            string userName,
            string avatar,
            Guid goodsId,
            string goodsCode,
            string goodsName,
            Guid skuId,
            string skuCode,
            string skuName,
            string title,
            string skuThumb,
            string specifications)
        {
            // The Guid.Empty site and channel ids are placeholders that the two helpers below
            // replace. The review starts as Status.Actived, and its creation time is DateTime.Now.
            var orderGoodsReviews = new OrderGoodsReviews(
                GuidGenerator.Create(),
                Guid.Empty,
                siteCode,
                Guid.Empty,
                channelCode,
                totalOrderId,
                orderId,
                shopOrderGoodsId,
                userMessage,
                images,
                video,
                star,
                isAnonymous,
                isHidden,
                Status.Actived,
                userID,
                userName,
                avatar,
                string.Empty,
                DateTime.MinValue,
                DateTime.Now,
                goodsId,
                goodsCode,
                goodsName,
                skuId,
                skuCode,
                skuName,
                title,
                skuThumb,
                specifications);

            // Site is resolved before channel, so a review with both codes wrong reports the site.
            // If either lookup fails, DataNotExistsErrorException propagates and the half-filled
            // review is never returned.
            await SetSiteCodeAsync(orderGoodsReviews, siteCode).ConfigureAwait(false);
            await SetChannelCodeAsync(orderGoodsReviews, channelCode).ConfigureAwait(false);

            return orderGoodsReviews;
        }

        /// <summary>
        /// Writes both the id and the stored code, so after this call the review carries the site
        /// record's own Code value.
        /// </summary>
        private async Task SetSiteCodeAsync(OrderGoodsReviews orderGoodsReviews, string siteCode)
        {
            var site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false);
            if (site == null)
            {
                throw new DataNotExistsErrorException("site");
            }
            orderGoodsReviews.SiteId = site.Id;
            orderGoodsReviews.SiteCode = site.Code;
        }

        /// <summary>
        /// Follows the same pattern as the site helper, applied to channels.
        /// </summary>
        private async Task SetChannelCodeAsync(OrderGoodsReviews orderGoodsReviews, string channelCode)
        {
            var channel = await _channelRepository.FindAsync(x => x.Code == channelCode).ConfigureAwait(false);

            if (channel == null)
            {
                throw new DataNotExistsErrorException("channel");
            }

            orderGoodsReviews.ChannelId = channel.Id;
            orderGoodsReviews.ChannelCode = channel.Code;
        }

        /// <summary>
        /// This and the three Update methods below are marked async but contain no await, so each
        /// finishes synchronously and returns a completed task.
        /// </summary>
        public async Task UpdateIsAnonymous(OrderGoodsReviews orderGoodsReviews, bool isAnonymous)
        {
            orderGoodsReviews.IsAnonymous = isAnonymous;
        }

        public async Task UpdateIsHidden(OrderGoodsReviews orderGoodsReviews, bool isHidden)
        {
            orderGoodsReviews.IsHidden = isHidden;
        }

        public async Task UpdateStatus(OrderGoodsReviews orderGoodsReviews, Status status)
        {
            orderGoodsReviews.Status = status;
        }

        /// <summary>
        /// The reply time is stamped with local DateTime.Now on every call, so replacing a reply
        /// also moves its time.
        /// </summary>
        public async Task UpdateBusinessReplyMessage(OrderGoodsReviews orderGoodsReviews, string businessReplyMessage)
        {
            orderGoodsReviews.BusinessReplyMessage = businessReplyMessage;
            orderGoodsReviews.BusinessReplyTime = DateTime.Now;
        }
    }
}
