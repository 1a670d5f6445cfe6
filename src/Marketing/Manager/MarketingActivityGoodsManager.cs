/*
 * Validates and builds or changes activity-goods entries that tie a goods SKU to a marketing
 * activity, and adjusts their stock. CreateAsync and UpdateAsync run the same checks: a seckill
 * discount must lie in range, and the SKU must belong to the given goods. UpdateAsync first loads
 * the entry by id within its marketing. Each method returns or changes the entity in memory and
 * never calls a repository to save it, so the caller must persist the result.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Shop.Goods;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    public class MarketingActivityGoodsManager : CustomDomainService
    {
        /// <summary>
        /// Used by both create and update to confirm that the SKU exists under the stated goods.
        /// </summary>
        private readonly IGoodsSkuRepository _skuRepository;
        private readonly IMarketingActivityGoodsRepository _marketingActivityGoodsRepository;
        public MarketingActivityGoodsManager(IGoodsSkuRepository skuRepository, IMarketingActivityGoodsRepository marketingActivityGoodsRepository)
        {
            this._skuRepository = skuRepository;
            _marketingActivityGoodsRepository = marketingActivityGoodsRepository;
        }
        public async Task<MarketingActivityGoods> CreateAsync(Guid siteId, string siteCode, Guid channelId, string channelCode, Guid marketingId, ShopMarketingType type, Guid? marketingSessionId, ShopMarketingGoodType goodType, ShopMarketingDiscountType? discountType, Guid goodsId, Guid skuId, float discount, decimal reduceMoney, decimal presentPrice, int stock, string htmlUrl, int sort, bool isDefault,int discountLevel)
        {
            // Applies only to seckill activities using the Discount type. The discount must be
            // above 0 and at most 9.99, so 8.5 passes while 0 or 10 throws. Other types and
            // discount types skip this check.
            if (type == ShopMarketingType.SeckillActivity && discountType == ShopMarketingDiscountType.Discount && (discount <= 0 || discount > 9.99f)) { throw new DataNotExistsErrorException("type"); }
            // The match is on both SKU id and goods id, so a SKU that exists under a different
            // goods still counts as missing and throws.
            var sku = await this._skuRepository.FindAsync(x => x.Id == skuId && x.GoodsId == goodsId).ConfigureAwait(false);
            if (sku == null) { throw new DataNotExistsErrorException("sku"); }
            // The id is a fresh Guid.NewGuid. The entity is returned without being added to any
            // repository.
            var activityGoods = new MarketingActivityGoods(Guid.NewGuid(), siteId, siteCode, channelId, channelCode, marketingId, type, marketingSessionId, goodsId, goodType, discountType, skuId, discount, reduceMoney, presentPrice, stock, htmlUrl, sort, isDefault, discountLevel);
            return activityGoods;
        }
        public async Task<MarketingActivityGoods> UpdateAsync(Guid id, Guid marketingId, ShopMarketingType type, Guid? marketingSessionId, ShopMarketingGoodType goodType, ShopMarketingDiscountType? discountType, Guid goodsId, Guid skuId, float discount, decimal reduceMoney, decimal presentPrice, int stock, string htmlUrl, int sort, bool isDefault,int discountLevel)
        {
            // The lookup is scoped to marketingId, so an entry id that sits under another
            // marketing is treated as missing.
            var activityGoods = await _marketingActivityGoodsRepository.FindAsync(x => x.Id == id && x.MarketingId == marketingId).ConfigureAwait(false);
            if (activityGoods == null) { throw new DataNotExistsErrorException("activityGoods"); }
            if (type == ShopMarketingType.SeckillActivity && discountType == ShopMarketingDiscountType.Discount && (discount <= 0 || discount > 9.99f)) { throw new DataNotExistsErrorException("type"); }
            var sku = await this._skuRepository.FindAsync(x => x.Id == skuId && x.GoodsId == goodsId).ConfigureAwait(false);
            if (sku == null) { throw new DataNotExistsErrorException("sku"); }
            // Every editable field is overwritten, including MarketingId, with the same value used
            // in the lookup. Site and channel keep their values from creation.
            activityGoods.MarketingId = marketingId;
            activityGoods.Type = type;
            activityGoods.MarketingSessionId = marketingSessionId;
            activityGoods.GoodType = goodType;
            activityGoods.DiscountType = discountType;
            activityGoods.GoodsId = goodsId;
            activityGoods.SkuId = skuId;
            activityGoods.Discount = discount;
            activityGoods.ReduceMoney = reduceMoney;
            activityGoods.PresentPrice = presentPrice;
            activityGoods.Stock = stock;
            activityGoods.HtmlUrl = htmlUrl;
            activityGoods.Sort = sort;
            activityGoods.IsDefault = isDefault;
            activityGoods.DiscountLevel = discountLevel;
            return activityGoods;
        }
        /// <summary>
        /// 更新商品库存
        /// </summary>
        /// <param name="goods"></param>
        /// <param name="adjustmentStock"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public async Task UpdateStockAsync(MarketingActivityGoods goods, int adjustmentStock, GoodsStockAdjustmentType type)
        {
            if (type == GoodsStockAdjustmentType.Decrease)
            {
                // Example: Stock 5 minus 3 leaves 2. Minus 6 would reach -1, so it throws and
                // Stock stays 5.
                if (goods.Stock - adjustmentStock < 0)
                {
                    throw new DataNotExistsErrorException("Stock");
                }
                goods.Stock -= adjustmentStock;
            }
            else
            {
                // Any type other than Decrease adds the amount, with no upper bound.
                goods.Stock += adjustmentStock;
            }
        }
    }
}
