/*
 * Turns an order request into its order line items. CreateAsync checks the site and channel codes,
 * then branches on the order category. Ordinary goods yield one OrderGoods per requested SKU, and
 * an equity card yields a single line built from the card record. Online compensation yields a
 * single line built from the passed amounts, with no catalog lookup. Any other category returns an
 * empty list once the site and channel checks pass. The lines are only built, not saved, and each
 * starts in OrderStatus.Created with after-sale status No and zeroed counters.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Goods;
using QuaviNia.XTime.Site.Site;
using QuaviNia.XTime.Shop.Marketing.Interface;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Order.Manager
{
    public class OrderGoodsManager : CustomDomainService
    {
        private readonly IChannelsRepository _channelRepository;
        private readonly ISitesRepository _sitesRepository;
        private readonly IGoodsRepository _goodsRepository;
        private readonly IGoodsSkuRepository _goodsSkuRepository;
        /// <summary>
        /// Read only in the equity-card branch, where goodsId is looked up as an equity card id.
        /// </summary>
        private readonly IEquityCardsRepository _equityCardsRepository;

        public OrderGoodsManager(IChannelsRepository channelRepository, ISitesRepository sitesRepository, IGoodsRepository goodsRepository, IGoodsSkuRepository goodsSkuRepository, IEquityCardsRepository equityCardsRepository)
        {
            _channelRepository = channelRepository;
            _sitesRepository = sitesRepository;
            _goodsRepository = goodsRepository;
            _goodsSkuRepository = goodsSkuRepository;
            _equityCardsRepository = equityCardsRepository;
        }

        /// <summary>
        /// userId is read with .Value in every branch that builds a line, so a null userId throws
        /// InvalidOperationException there. An unmatched category never reads it. goodsCount is
        /// used only by the equity-card and compensation branches, while goods lines take their
        /// counts from the SKU tuples.
        /// </summary>
        public async Task<List<OrderGoods>> CreateAsync(Guid orderId, Guid? userId, string channelCode, string siteCode, string no, OrderType type, OrderCategory category, DeliveryType deliveryType, string message, Guid goodsId
            , int goodsCount, decimal totalAmount, decimal totalPayMoney, int usedPoints, string additionalInformation, List<(Guid orderGoodsSkuid, int goodsSkuCount, decimal costPrice)> orderGoodsSkus)
        {
            List<OrderGoods> shopOrderGoodsList = new List<OrderGoods>();
            var site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false);
            if (site == null)
            {
                throw new BusinessException("site 不存在");
            }

            // Site is checked before channel, so a request with both codes wrong reports the site
            // error.
            var channel = await _channelRepository.FindAsync(x => x.Code == channelCode).ConfigureAwait(false);
            if (channel == null)
            {
                throw new BusinessException("channelCode 不存在");
            }

            // For goods, goodsId must name a goods record. The SKU lookup below matches by SKU id
            // alone.
            if (category == OrderCategory.Goods)
            {
                var goods = await _goodsRepository.FindAsync(x => x.Id == goodsId).ConfigureAwait(false);
                if (goods == null)
                {
                    throw new BusinessException("商品不存在");
                }
                // Runs one repository query per SKU tuple, in order. An unknown SKU throws partway
                // through, and the lines already built are discarded with the exception. An empty
                // tuple list gives an empty result, and a repeated SKU id gives two separate
                // lines. For example, tuples (A, 2, 10m) and (B, 1, 5m) produce two lines with
                // counts 2 and 1, carrying 10 and 5 from the tuples' costPrice.
                foreach (var item in orderGoodsSkus)
                {
                    var goodsSku = await _goodsSkuRepository.FindAsync(x => x.Id == item.orderGoodsSkuid).ConfigureAwait(false);
                    if (goodsSku == null)
                    {
                        throw new BusinessException("商品sku不存在");
                    }
                    // Each line gets a fresh id from GuidGenerator. The goods code, name, type and
                    // cost price come from the goods record, and the SKU code, name and thumbnail
                    // come from the SKU record. The creation time is DateTime.Now, which is local
                    // server time.
                    shopOrderGoodsList.Add(
                        new OrderGoods(
                                GuidGenerator.Create(),
                                site.Id,
                                siteCode,
                                channel.Id,
                                channelCode,
                                orderId,
                                no,
                                userId.Value,
                                goodsId,
                                goods.Code,
                                goods.Name,
                                item.orderGoodsSkuid,
                                goodsSku.Code,
                                goodsSku.Name,
                                goodsSku.Thumb,
                                goods.Type,
                                goods.CostPrice,
                                item.costPrice,
                                item.goodsSkuCount,
                                false,
                                0,
                                Guid.Empty,
                                Guid.Empty,
                                Guid.Empty,
                                DateTime.Now,
                                OrderStatus.Created,
                                0,
                                "",
                                0,
                                "",
                                AfterSaleStatus.No,
                                0,
                                0,
                                false,
                                0,
                                0,
                                0,
                                0,
                                0,
                                0,
                                0,
                                OrderGoodsType.Goods,
                                "",
                                0,
                                0, 0, 0, 0, 0, 0, 0
                            )
                        );
                }
            }
            else if (category == OrderCategory.EquityCard) //权益卡
            {
                // Here goodsId is looked up as an equity card id, not a goods id.
                var equityCard = await _equityCardsRepository.FindAsync(x => x.Id == goodsId).ConfigureAwait(false);
                if (equityCard == null)
                {
                    throw new BusinessException("权益卡不存在");
                }
                // The card has no SKU, so the SKU id is Guid.Empty and the card's own code and
                // name fill the SKU code and name slots. Its background image fills the thumbnail
                // slot, and its Price is passed for both price arguments. The line's count is
                // goodsCount.
                shopOrderGoodsList.Add(
                        new OrderGoods(
                                GuidGenerator.Create(),
                                site.Id,
                                siteCode,
                                channel.Id,
                                channelCode,
                                orderId,
                                no,
                                userId.Value,
                                goodsId,
                                equityCard.Code,
                                equityCard.Name,
                                Guid.Empty,
                                equityCard.Code,
                                equityCard.Name,
                                equityCard.BackGroundImage,
                                GoodsType.EquityCard,
                                equityCard.Price,
                                equityCard.Price,
                                goodsCount,
                                false,
                                0,
                                Guid.Empty,
                                Guid.Empty,
                                Guid.Empty,
                                DateTime.Now,
                                OrderStatus.Created,
                                0,
                                "",
                                0,
                                "",
                                AfterSaleStatus.No,
                                0,
                                0,
                                false,
                                0,
                                0,
                                0,
                                0,
                                0,
                                0,
                                0,
                                OrderGoodsType.Goods,
                                "",
                                0,
                                0, 0, 0, 0, 0, 0, 0
                                )
                        );
            }
            else if (category == OrderCategory.OnlineCompensation)//线上补偿金
            {
                // No record is read for this category. goodsId is stored as given, the code and
                // SKU fields are empty, and the name is a fixed literal. The two price arguments
                // come straight from totalPayMoney and totalAmount, and the goods type passed is
                // GoodsType.EquityCard.
                shopOrderGoodsList.Add(
                    new OrderGoods(
                            GuidGenerator.Create(),
                            site.Id,
                            siteCode,
                            channel.Id,
                            channelCode,
                            orderId,
                            no,
                            userId.Value,
                            goodsId,
                            string.Empty,
                            "在线咨询",
                            Guid.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            GoodsType.EquityCard,
                            totalPayMoney,
                            totalAmount,
                            goodsCount,
                            false,
                            0,
                            Guid.Empty,
                            Guid.Empty,
                            Guid.Empty,
                            DateTime.Now,
                            OrderStatus.Created,
                            0,
                            "",
                            0,
                            "",
                            AfterSaleStatus.No,
                            0,
                            0,
                            false,
                            0,
                            0,
                            0,
                            0,
                            0,
                            0,
                            0,
                            OrderGoodsType.Goods,
                            "",
                            0,
                            0, 0, 0, 0, 0, 0, 0
                            )
                    );
            }
            // The list holds one entry for equity card and compensation orders, one per SKU tuple
            // for goods orders, and none for any other category.
            return shopOrderGoodsList;
        }
    }
}
