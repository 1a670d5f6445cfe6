using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    /// <summary>
    /// 限时促销与订单关系操作类
    /// </summary>
    public class TimeLimitOrderRelationManager : CustomDomainService
    {
        /// <summary>
        /// 创建一对多关系
        /// </summary>
        /// <param name="promotionId">限时促销ID</param>
        /// <param name="tlpGoodsId">促销商品ID</param>
        /// <param name="goodsId">商品ID</param>
        /// <param name="skuId">商品规格</param>
        /// <param name="goodSkuCount">商品数量</param>
        /// <param name="totalPayMoney">金额</param>
        /// <param name="orderId">订单ID</param>
        /// <param name="no">订单ID</param>
        /// <param name="type">对应类型</param>
        /// <param name="userId">用户ID</param>
        /// <param name="status">支付状态</param>
        /// <returns></returns>
        public async Task<TimeLimitOrderRelation> CreateAsync(Guid promotionId, Guid tlpGoodsId, Guid goodsId, Guid skuId, int goodSkuCount, decimal totalPayMoney,
            Guid orderId, string no, TimeLimitType type, Guid userId, PaymentStatus status)
        {
            //创建限时促销与订单关系
            var orderRelation = new TimeLimitOrderRelation(Guid.NewGuid(), promotionId, tlpGoodsId, goodsId, skuId, goodSkuCount,
                totalPayMoney, orderId, no, type, userId, status, DateTime.Now);

            // The relation gets a new Guid.NewGuid id and a creation time from DateTime.Now, which
            // is server local time. It is returned unsaved, so the caller persists it.
            return orderRelation;
        }
    }
}
