/*
 * Creates and edits Goods aggregates. CreateAsync looks up the site and then the channel by code
 * and throws if either is missing. It builds the Goods with their Ids and Codes and an empty code,
 * and SetShopGoodsCode then assigns a random 8-character code that no loaded goods holds. The
 * update methods only change the passed entity in memory and none of them save it. Cost price is
 * kept for goods that have an LMItemId, and sales volume updates add a delta instead of replacing
 * the value.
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
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Goods.Manager
{
    public class GoodsManager:CustomDomainService
        
    {
        private readonly IChannelsRepository _channelRepository;
        private readonly ISitesRepository _sitesRepository;
        private readonly IGoodsRepository _goodsRepository;

        public GoodsManager(IChannelsRepository channelRepository, ISitesRepository sitesRepository, IGoodsRepository goodsRepository) {
            _channelRepository = channelRepository;
            _sitesRepository = sitesRepository;
            _goodsRepository = goodsRepository;
        }
        public async Task<Goods> CreateAsync(string channelCode,string siteCode,Guid id,string name,string synopsis,string shareSynopsis,string barCode,GoodsType type,string thumb,string videoUrl,decimal price,decimal marketPrice,decimal costPrice,int stock,int stockAlarm,ReduceStockType reduceStockType,int salesVolume,int virtualSalesVolume,int maxBuy,int minBuy,int evaluateCount,int evaluatePictureCount,int evaluateVideoCount,int evaluateAppendCount,int evaluateGoodCount,int evaluateBadCount,int evaluateNeutralCount,bool isDistribution,bool isMemberDiscount,int validityDate,bool isFreeShipping,string introduction,string unit,bool isAllowExchangeGoods,bool isAllowReturn,bool isAutoRefund,DateTime publishDate,Guid? defaultSKUId,int sort,GoodsStatus status, GoodsOpeningTimeType openingTimeType, DateTime openingTime, bool isGift, string purchaseButton, bool isRecommend,string equityCardPrice,Guid supplierId, long itemId, string lmItemId)
        {
            // The site is checked before the channel, so input with both codes wrong reports the
            // site.
            var site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false);
            if (site == null)
            {
                throw new Exception("site 不存在！");
            }
            var channel=await _channelRepository.FindAsync(x=>x.Code==channelCode).ConfigureAwait(false);
            if (channel ==null)
            {
                throw new Exception("channelCode 不存在！");
            }
            // Site and channel values come from the rows found, not from the codes passed in; code
            // starts empty and is filled before return.
            var shopGoods = new Goods(id: id,
             name:  name,
             synopsis:  synopsis,
             shareSynopsis:  shareSynopsis,
             code:  string.Empty,
             barCode:  barCode,
             type:  type,
             thumb:  thumb,
             videoUrl:  videoUrl,
             price:  price,
             marketPrice:  marketPrice,
             costPrice:  costPrice,
             stockAlarm:  stockAlarm,
             reduceStockType:  reduceStockType,
             salesVolume:  salesVolume,
             virtualSalesVolume:  virtualSalesVolume,
             maxBuy:  maxBuy,
             minBuy:  minBuy,
             evaluateCount:  evaluateCount,
             evaluatePictureCount:  evaluatePictureCount,
             evaluateVideoCount:  evaluateVideoCount,
             evaluateAppendCount:  evaluateAppendCount,
             evaluateGoodCount:  evaluateGoodCount,
             evaluateBadCount:  evaluateBadCount,
             evaluateNeutralCount:  evaluateNeutralCount,
             isDistribution:  isDistribution,
             isMemberDiscount:  isMemberDiscount,
             validityDate:  validityDate,
             isFreeShipping:  isFreeShipping,
             introduction:  introduction,
             unit:  unit,
             isAllowExchangeGoods:  isAllowExchangeGoods,
             isAllowReturn:  isAllowReturn,
            isAutoRefund:  isAutoRefund,
             publishDate:  publishDate,
             defaultSKUId:  defaultSKUId,
             channelId:  channel.Id,
             channelCode:  channel.Code,
             siteId:  site.Id,
             siteCode:  site.Code,
             sort:  sort,
             status:  status,
             openingTimeType:  openingTimeType,
             openingTime:  openingTime,
             isGift:  isGift,
             purchaseButton:  purchaseButton,
             isRecommend:  isRecommend,
             equityCardPrice:  equityCardPrice,
             supplierId : supplierId,
            itemId: itemId,
            lmItemId: lmItemId
                );
            // Must run after construction; it loads every goods row to check the new code against
            // them.
            await SetShopGoodsCode(shopGoods).ConfigureAwait(false);
            return shopGoods;
        }

        /// <summary>
        /// Overwrites every listed field from the arguments in one pass; channel, site and code
        /// keep their current values.
        /// </summary>
        public async Task UpdateAsync(Goods goods, string name, string synopsis, string shareSynopsis, string barCode, GoodsType type, string thumb, string videoUrl, decimal price, decimal marketPrice, decimal costPrice, int stockAlarm, ReduceStockType reduceStockType, int salesVolume, int virtualSalesVolume, int maxBuy, int minBuy, int evaluateCount, int evaluatePictureCount, int evaluateVideoCount, int evaluateAppendCount, int evaluateGoodCount, int evaluateBadCount, int evaluateNeutralCount, bool isDistribution, bool isMemberDiscount, int validityDate, bool isFreeShipping, string introduction, string unit, bool isAllowExchangeGoods, bool isAllowReturn, bool isAutoRefund, DateTime publishDate, Guid? defaultSKUId, int sort, GoodsStatus status, GoodsOpeningTimeType openingTimeType, DateTime openingTime, bool isGift, string purchaseButton, bool isRecommend, string equityCardPrice, Guid supplierId)
        {
            goods.Name = name;
            goods.Synopsis = synopsis;
            goods.ShareSynopsis = shareSynopsis;
            goods.BarCode = barCode;
            goods.Type = type;
            goods.Thumb = thumb;
            goods.VideoUrl = videoUrl;
            goods.Price = price;
            goods.MarketPrice = marketPrice;
            // Cost price is taken only when LMItemId is null or empty; goods with an LMItemId keep
            // their stored cost price whatever costPrice is passed.
            if (string.IsNullOrEmpty(goods.LMItemId))
            {
                goods.CostPrice = costPrice;
            }
            goods.StockAlarm = stockAlarm;
            goods.ReduceStockType = reduceStockType;
            goods.SalesVolume = salesVolume;
            goods.VirtualSalesVolume = virtualSalesVolume;
            goods.MaxBuy = maxBuy;
            goods.MinBuy = minBuy;
            goods.EvaluateCount = evaluateCount;
            goods.EvaluateAppendCount = evaluateAppendCount;
            goods.EvaluateBadCount = evaluateBadCount;
            goods.EvaluateGoodCount = evaluateGoodCount;
            goods.EvaluateNeutralCount = evaluateNeutralCount;
            goods.EvaluatePictureCount = evaluatePictureCount;
            goods.EvaluateVideoCount = evaluateVideoCount;
            goods.IsDistribution = isDistribution;
            goods.IsMemberDiscount = isMemberDiscount;
            goods.ValidityDate = validityDate;
            goods.IsFreeShipping = isFreeShipping;
            goods.Introduction = introduction;
            goods.Unit = unit;
            goods.IsAllowExchangeGoods = isAllowExchangeGoods;
            goods.IsAllowReturn = isAllowReturn;
            goods.IsAutoRefund = isAutoRefund;
            goods.PublishDate = publishDate;
            goods.DefaultSKUId = defaultSKUId;
            goods.Sort = sort;
            goods.Status = status;
            goods.OpeningTimeType =openingTimeType;
            goods.OpeningTime = openingTime;
            goods.IsGift = isGift;
            goods.PurchaseButton = purchaseButton;
            goods.IsRecommend = isRecommend;
            goods.EquityCardPrice = equityCardPrice;
            goods.SupplierId = supplierId;

        }

        /// <summary>
        /// 更新状态
        /// </summary>
        /// <param name="goods"></param>
        /// <param name="status"></param>
        public async Task UpdateStatusAsync(Goods goods, GoodsStatus status)
        {
            // IsDefined accepts only declared GoodsStatus members, so a cast integer outside them
            // throws BusinessException and the status stays unchanged.
            var ss = System.Enum.IsDefined(typeof(QuaviNia.XTime.Shop.Enum.GoodsStatus), status);
            if (!ss)
            {
                throw new BusinessException("状态不合法");
            }
            goods.Status = status;
        }
        /// <summary>
        /// 更新 OpeningTimeType
        /// </summary>
        /// <param name="goods"></param>
        /// <param name="openingTimeType"></param>
        public async Task UpdateOpeningTimeTypeAsync(Goods goods, GoodsOpeningTimeType openingTimeType)
        {
            goods.OpeningTimeType = openingTimeType;
        }

        /// <summary>
        /// 更新 商品是否在首页推荐
        /// </summary>
        /// <param name="goods"></param>
        /// <param name="IsRecommend"></param>
        /// <returns></returns>
        public async Task UpdateIsRecommendAsync(Goods goods, bool IsRecommend)
        {
            goods.IsRecommend = IsRecommend;
        }
        /// <summary>
        /// 更新 默认SkuId
        /// </summary>
        /// <param name="goods"></param>
        /// <param name="DefaultSKUId"></param>
        /// <returns></returns>
        public async Task UpdateDefaultSKUIdAsync(Goods goods, Guid DefaultSKUId)
        {
            // Always sets a non-null id here, while UpdateAsync accepts a nullable defaultSKUId.
            goods.DefaultSKUId = DefaultSKUId;
        }
        /// <summary>
        /// 更新Code
        /// </summary>
        /// <returns></returns>
        private async Task SetShopGoodsCode(Goods goods)
        {
            try
            {
                var code = string.Empty;
                var flag = true;
                // The full goods list is read once before the loop, and every candidate code is
                // compared against this snapshot.
                var shopGoodsList = await _goodsRepository.GetListAsync().ConfigureAwait(false);
                // Each pass draws a fresh 8-character string and repeats only while some loaded
                // goods already has that code.
                while (flag)
                {
                    code = RandomHelper.RandomStr(8, true);
                    flag = shopGoodsList.Where(x => x.Code == code).Count() != 0;
                }

                goods.Code = code;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 更新 销量
        /// </summary>
        /// <param name="goods"></param>
        /// <param name="SalesVolume"></param>
        /// <returns></returns>
        public async Task UpdateSalesVolumeAsync(Goods goods, int SalesVolume)
        {
            // Adds the argument to the current count: 10 with SalesVolume 3 gives 13, and a
            // negative value lowers it.
            goods.SalesVolume = goods.SalesVolume + SalesVolume;
        }
        public async Task UpdateNameThumbAsync(Goods goods, string name, string thumbs)
        {
            // Thumb receives the thumbs argument as a single string.
            goods.Name = name;
            goods.Thumb = thumbs;
        }
    }
}
