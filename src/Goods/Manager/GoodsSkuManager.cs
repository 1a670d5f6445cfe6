/*
 * Creates and edits GoodsSKU entities. CreateAsync builds the SKU with an empty code, and
 * SetShopGoodsSkuCode gives it a random 8-character code that no loaded SKU holds. Stock changes
 * take one of two paths. UpdateStockAsync loads a SKU by id, applies a signed delta and rejects a
 * negative result, and UpdateAndSaveStockAsync adds a repository update after it.
 * UpdateSkuStockAsync instead sets an absolute value on an entity the caller already holds. The
 * other updates change fields in memory only, and UpdateAsync keeps the cost price of a SKU whose
 * LMSkuId is non-zero.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Services;
using System.Linq;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Helper;
using RandomHelper = QuaviNia.XTime.Helper.RandomHelper;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Exceptions;

namespace QuaviNia.XTime.Shop.Goods.Manager
{
    public class GoodsSKUManager:CustomDomainService
        
    {
        private readonly IGoodsSkuRepository _goodsSkuRepository;
        public GoodsSKUManager(IGoodsSkuRepository goodsSkuRepository) {
            _goodsSkuRepository = goodsSkuRepository;
        }
        public async Task<GoodsSKU> CreateAsync(Guid id,Guid goodsId,string title,string name,string barCode,string specifications,decimal price,decimal marketPrice,decimal costPrice,decimal discountPrice,int stock,int stockAlarm,int salesVolume,int virtualSalesVolume,int maxBuy,int minBuy,int weight,int volume,int collectCount,string thumb,string images,GoodsType type,int evaluateCount,int evaluatePictureCount,int evaluateVideoCount,int evaluateAppendCount,int evaluateGoodCount,int evaluateBadCount,int evaluateNeutralCount,bool isDistribution,bool isMemberDiscount,decimal memberPrice,int validityDate,bool isFreeShipping,Guid shippingTemplateId,string introduction,string unit,Guid? defaultSKUId,Guid channelId,string channelCode,Guid siteId,string siteCode,int sort,GoodsStatus status, bool isDefault, string equityCardPrice,long lmSkuId)
        {
            // Code is passed as string.Empty and filled by SetShopGoodsSkuCode before the SKU is
            // returned.
            var shopGoodsSku = new GoodsSKU(id,
               goodsId,
               title,
               name,
               string.Empty,
               barCode,
               specifications,
               price,
               marketPrice,
               costPrice,
               discountPrice,
               stock,
               stockAlarm,
               salesVolume,
               virtualSalesVolume,
               maxBuy,
               minBuy,
               weight,
               volume,
               collectCount,
               thumb,
               images,
               isMemberDiscount,
               memberPrice,
               validityDate,
               channelId,
               channelCode,
               siteId,
               siteCode,
               sort,
               status,
               isDefault,
               equityCardPrice, 
               lmSkuId);
            await SetShopGoodsSkuCode(shopGoodsSku).ConfigureAwait(false);
            return shopGoodsSku;
        }

        public async Task UpdateAsync(GoodsSKU goodsSku, string title, string name, string barCode, string specifications, decimal price, decimal marketPrice, decimal costPrice, decimal discountPrice, int stock, int stockAlarm, int salesVolume, int virtualSalesVolume, int maxBuy, int minBuy, int weight, int volume, int collectCount, string thumb, string images, GoodsType type, int evaluateCount, int evaluatePictureCount, int evaluateVideoCount, int evaluateAppendCount, int evaluateGoodCount, int evaluateBadCount, int evaluateNeutralCount, bool isDistribution, bool isMemberDiscount, decimal memberPrice, int validityDate, bool isFreeShipping, Guid shippingTemplateId, string introduction, string unit, Guid? defaultSKUId, int sort, GoodsStatus status, bool isDefault, string equityCardPrice)
        {
            
            goodsSku.Title = title;
            goodsSku.Name = name;
            goodsSku.BarCode = barCode;
            goodsSku.Specifications = specifications;
            goodsSku.Price = price;
            // Cost price is written only when LMSkuId is 0; UpdateCostPriceAsync sets it without
            // this condition.
            if (goodsSku.LMSkuId == 0)
            {
                goodsSku.CostPrice = costPrice;
            }
            goodsSku.MarketPrice = marketPrice;
            goodsSku.DiscountPrice = discountPrice;
            goodsSku.Stock = stock;
            goodsSku.StockAlarm = stockAlarm;
            goodsSku.SalesVolume = salesVolume;
            goodsSku.VirtualSalesVolume = virtualSalesVolume;
            goodsSku.MaxBuy = maxBuy;
            goodsSku.MinBuy = minBuy;
            goodsSku.Weight = weight;
            goodsSku.Volume = volume;
            goodsSku.CollectCount = collectCount;
            goodsSku.Thumb = thumb;
            goodsSku.Images = images;
            goodsSku.IsMemberDiscount = isMemberDiscount;
            goodsSku.MemberPrice = memberPrice;
            goodsSku.ValidityDate = validityDate;
            goodsSku.Sort = sort;
            goodsSku.Status = status;
            goodsSku.IsDefaults = isDefault;
            goodsSku.EquityCardPrice = equityCardPrice;
        }

        public async Task<GoodsSKU> UpdateStockAsync(Guid skuId,int adjustmentStock)
        {
            // An empty id is rejected with ParameterValueErrorException before any query runs.
            if (skuId == Guid.Empty)
            {
                throw new ParameterValueErrorException(nameof(skuId));
            }

            var goodsSku = await _goodsSkuRepository.FindAsync(s => s.Id == skuId).ConfigureAwait(false);
            if (goodsSku == null)
            {
                throw new DataNotExistsErrorException(nameof(goodsSku));
            }

            // The delta is applied first and the result checked after: stock 3 with -5 gives -2
            // and throws, while stock 3 with +5 gives 8 and is returned unsaved.
            goodsSku.Stock += adjustmentStock;
            if (goodsSku.Stock < 0)
            {
                throw new DataNotExistsErrorException(nameof(goodsSku.Stock));
            }
            return goodsSku;
        }
        public async Task<GoodsSKU> UpdateAndSaveStockAsync(Guid skuId, int adjustmentStock)
        {
            var shopGoodsSku = await UpdateStockAsync(skuId, adjustmentStock).ConfigureAwait(false);
            // The second argument is ABP's autoSave set to false, so the change is written when
            // the unit of work saves rather than at once.
            shopGoodsSku = await _goodsSkuRepository.UpdateAsync(shopGoodsSku, false).ConfigureAwait(false);
            return shopGoodsSku;
        }
        /// <summary>
        /// 更新Code
        /// </summary>
        /// <returns></returns>
        private async Task SetShopGoodsSkuCode(GoodsSKU goodsSku)
        {
            try
            {
                var code = string.Empty;
                var flag = true;
                // Every SKU is read once, and candidate codes are compared against that snapshot
                // only.
                var shopGoodsSkuList = await _goodsSkuRepository.GetListAsync().ConfigureAwait(false);
                while (flag)
                {
                    code = RandomHelper.RandomStr(8, true);
                    flag = shopGoodsSkuList.Where(x => x.Code == code).Count() != 0;
                }

                goodsSku.Code = code;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 更新SkuSalesVolume
        /// </summary>
        /// <returns></returns>
        public async Task UpdateSalesVolumeAsync(GoodsSKU goodsSku, int SalesVolume)
        {
            // Adds the argument to the current count, for example 4 plus 2 gives 6.
            goodsSku.SalesVolume = goodsSku.SalesVolume + SalesVolume;
        }
        /// <summary>
        /// 更新 库存
        /// </summary>
        /// <param name="goodsSku"></param>
        /// <returns></returns>
        public async Task UpdateSkuStockAsync(GoodsSKU goodsSku, int Stock)
        {
            // Replaces the stock with the given absolute value, unlike the delta in
            // UpdateStockAsync, and applies no lower bound.
            goodsSku.Stock = Stock;
        }
        /// <summary>
        /// 更新 成本价
        /// </summary>
        /// <param name="goodsSku"></param>
        /// <returns></returns>
        public async Task UpdateCostPriceAsync(GoodsSKU goodsSku, decimal CostPrice)
        {
            goodsSku.CostPrice = CostPrice;
        }
        /// <summary>
        /// 更新 规则标题
        /// </summary>
        /// <param name="goodsSku"></param>
        /// <returns></returns>
        public async Task UpdateTitleAsync(GoodsSKU goodsSku, string Title)
        {
            goodsSku.Title = Title;
        }
        /// <summary>
        /// 更新 规格图片
        /// </summary>
        /// <param name="goodsSku"></param>
        /// <returns></returns>
        public async Task UpdateImagesAsync(GoodsSKU goodsSku, string Images)
        {
            // Images and Thumb both receive the same string.
            goodsSku.Images = Images;
            goodsSku.Thumb=Images;
        }
        /// <summary>
        /// 更新状态
        /// </summary>
        /// <param name="goodsSku"></param>
        /// <param name="status"></param>
        public async Task UpdateStatusAsync(GoodsSKU goodsSku, GoodsStatus status)
        {
            // Only declared GoodsStatus members pass; any other cast value throws
            // BusinessException before the status is assigned.
            var ss = System.Enum.IsDefined(typeof(QuaviNia.XTime.Shop.Enum.GoodsStatus), status);
            if (!ss)
            {
                throw new BusinessException("状态不合法");
            }
            goodsSku.Status = status;
        }
    }
}
