/*
 * Creates and edits goods entries of a time-limited promotion and adjusts their promotional stock.
 * CreateAsync refuses a goods and SKU pair that is already in a different promotion, and otherwise
 * returns a new unsaved entry. UpdateAsync finds an entry by id within its promotion and
 * overwrites its fields. UpdateStockAsync raises or lowers the stock on a given entry. Nothing
 * here saves changes; callers persist the results.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Shop.Goods;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    /// <summary>
    /// 限时促销商品操作类
    /// </summary>
    public class TimeLimitPromotionGoodsManager : CustomDomainService
    {
        /// <summary>
        /// This field is assigned in the constructor, but no method here reads it.
        /// </summary>
        private readonly IGoodsSkuRepository _skuRepository;
        /// <summary>
        /// Used by CreateAsync for the cross-promotion duplicate check, and by UpdateAsync to load
        /// the entry.
        /// </summary>
        private readonly ITimeLimitPromotionGoodsRepository _promotionGoodsRepository;

        public TimeLimitPromotionGoodsManager(IGoodsSkuRepository skuRepository, ITimeLimitPromotionGoodsRepository promotionGoodsRepository)
        {
            _skuRepository = skuRepository;
            _promotionGoodsRepository = promotionGoodsRepository;
        }

        /// <summary>
        /// 创建促销商品
        /// </summary>
        /// <param name="tLPId">商品所属促销ID</param>
        /// <param name="tLPSessionId">商品所属场次ID</param>
        /// <param name="goodsId">商品ID</param>
        /// <param name="skuId">SKUID</param>
        /// <param name="discount">折扣</param>
        /// <param name="reduceMoney">减额</param>
        /// <param name="presentPrice">活动价</param>
        /// <param name="stock">库存</param>
        /// <param name="htmlUrl">静态地址</param>
        /// <param name="channelId">渠道ID</param>
        /// <param name="channelCode">渠道编码</param>
        /// <param name="siteId">站点ID</param>
        /// <param name="siteCode">站点编码</param>
        /// <param name="sort">排序</param>
        /// <param name="isDefault">是否默认</param>
        /// <returns></returns>
        public async Task<TimeLimitPromotionGoods> CreateAsync(Guid tLPId, Guid? tLPSessionId, Guid goodsId, Guid skuId,
            float discount, decimal reduceMoney, decimal presentPrice, int stock, string htmlUrl, Guid channelId, string channelCode, Guid siteId, string siteCode,
            int sort, bool isDefault)
        {
            // Looks for the same goods and SKU under any other promotion. For example, with goods
            // G and SKU S already in promotion A, creating it for promotion B throws, while
            // creating it again for A passes this check.
            var promotionGoods = await _promotionGoodsRepository.FindAsync(x => x.TLPId != tLPId && x.GoodsId == goodsId && x.SkuId == skuId)
                .ConfigureAwait(false);
            if (promotionGoods != null)
            {
                // nameof yields the text "promotionGoods", which is what the exception receives.
                throw new DataAlreadyExistsErrorException(nameof(promotionGoods));
            }
            //增加促销商品
            var promotionGood = new TimeLimitPromotionGoods(Guid.NewGuid(), tLPId, tLPSessionId, goodsId, skuId, discount, reduceMoney,
                presentPrice, stock, htmlUrl, sort, channelId, channelCode, siteId, siteCode, isDefault);

            // The entry is returned without being added to the repository, so the caller must
            // insert it.
            return promotionGood;
        }

        /// <summary>
        /// Unlike CreateAsync, this method runs no cross-promotion duplicate check. Changing
        /// goodsId or skuId here can place a pair that another promotion already holds. Channel and
        /// site fields are not parameters and stay unchanged.
        /// </summary>
        public async Task<TimeLimitPromotionGoods> UpdateAsync(Guid id, Guid tLPId, Guid? tLPSessionId, Guid goodsId, Guid skuId,
            float discount, decimal reduceMoney, decimal presentPrice, int stock, string htmlUrl, int sort, bool isDefault)
        {
            // The filter requires TLPId == tLPId, so an id under a different promotion is reported
            // as not found. The later assignment of TLPId writes back the value it already has.
            var promotionGoods = await _promotionGoodsRepository.FindAsync(x => x.Id == id && x.TLPId == tLPId).ConfigureAwait(false);
            if (promotionGoods == null)
            {
                throw new DataNotExistsErrorException(nameof(promotionGoods));
            }

            //修改促销商品
            promotionGoods.TLPId = tLPId;
            promotionGoods.TLPSessionId = tLPSessionId;
            promotionGoods.GoodsId = goodsId;
            promotionGoods.SkuId = skuId;
            promotionGoods.Discount = discount;
            promotionGoods.ReduceMoney = reduceMoney;
            promotionGoods.PresentPrice = presentPrice;
            promotionGoods.Stock = stock;
            promotionGoods.HtmlUrl = htmlUrl;
            promotionGoods.Sort = sort;
            promotionGoods.IsDefault = isDefault;

            // The loaded entity is returned after being changed in place; persistence is left to
            // the caller.
            return promotionGoods;
        }

        /// <summary>
        /// 调整库存
        /// </summary>
        public async Task UpdateStockAsync(TimeLimitPromotionGoods goods, int adjustmentStock, GoodsStockAdjustmentType type)
        {
            //Adjustment 调整
            if (type == GoodsStockAdjustmentType.DimishAdjustment)
            {
                //库存减少的时候，需要判断是否存在【限时促销库存】重叠的问题
                //假如已经进行了限时促销立刻购买下单，商品库存已经减少了，但是需要支付完成才会给商品库存真实的减少
                //若有限时促销的商品立刻购买的话，只能获取后台设置的剩余库存数，产生的问题又需要在支付成功后通知商品库存模块减少库存

                //限时促销里面的商品库存唯一才是准确的
                if (goods.Stock - adjustmentStock < 0)
                {
                    // A reduction larger than the current stock returns without changing anything
                    // and without an error. For example, stock 3 with adjustment 5 stays 3, while
                    // stock 5 with adjustment 5 becomes 0. Any type other than DimishAdjustment
                    // adds the amount instead, with no upper bound.
                    return;
                }
                // Reached only when the result is zero or more, so a reduction never takes
                // promotional stock below zero.
                goods.Stock -= adjustmentStock;
            }
            else
                goods.Stock += adjustmentStock;
        }

}
}
