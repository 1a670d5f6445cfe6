/*
 * Creates and updates DistributionCommission records, each holding the commission for one
 * distributor on one order goods item. CreateNoSaveAsync and the two NoSave update methods only
 * change the entity in memory. CreateAsync inserts through IDistributionCommissionRepository, and
 * UpdateStatusAsync loads and updates through it. The NoSave variants let a caller build or change
 * several records and persist them together. Commission additions are clamped, so the stored
 * amount never drops below zero.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Distribution;
using QuaviNia.XTime.Shop.Distribution.Interface;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Distribution.Manager
{
    public class DistributionCommissionManager : CustomDomainService
    {
        /// <summary>
        /// Repository for DistributionCommission; only CreateAsync and UpdateStatusAsync use it.
        /// </summary>
        private readonly IDistributionCommissionRepository _distributionCommissionRepository;

        public DistributionCommissionManager(
             IDistributionCommissionRepository distributionCommissionRepository
            )
        {
            _distributionCommissionRepository = distributionCommissionRepository;
        }

        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="orderGoodsId"></param>
        /// <param name="distributionName"></param>
        /// <param name="distributionUserId"></param>
        /// <param name="commission"></param>
        /// <param name="percent"></param>
        /// <param name="layer"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public async Task<DistributionCommission> CreateAsync(
             Guid orderGoodsId,
             string distributionName,
             Guid? distributionUserId,
             decimal commission,
             float percent,
             int layer,
             ShopCommissionStatus status)
        {
            // Builds the entity through the no-save path, so inserted and unsaved commissions pass
            // through the same setters.
            DistributionCommission distributionCommission =
                await CreateNoSaveAsync(orderGoodsId,
                                        distributionName,
                                        distributionUserId,
                                        commission,
                                        percent,
                                        layer,
                                        status).ConfigureAwait(false);
            // Returns the entity as the repository gives it back after insertion.
            return await _distributionCommissionRepository.InsertAsync(distributionCommission).ConfigureAwait(false);
        }

        /// <summary>
        /// 创建 不保存
        /// </summary>
        /// <param name="orderGoodsId"></param>
        /// <param name="distributionName"></param>
        /// <param name="distributionUserId"></param>
        /// <param name="commission"></param>
        /// <param name="percent"></param>
        /// <param name="layer"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public Task<DistributionCommission> CreateNoSaveAsync(
             Guid orderGoodsId,
             string distributionName,
             Guid? distributionUserId,
             decimal commission,
             float percent,
             int layer,
             ShopCommissionStatus status)
        {
            // Only the new Id and the status come from the constructor call; the setter chain
            // below assigns every other field, so whatever those setters do with their input
            // applies to each new commission.
            DistributionCommission distributionCommission = new DistributionCommission(GuidGenerator.Create(), Guid.Empty, null, null, decimal.Zero, 0f, 0, status);
            distributionCommission
                 .SetOrderGoodsId(orderGoodsId)
                 .SetDistributionName(distributionName)
                 .SetDistributionUserId(distributionUserId)
                 .SetCommission(commission)
                 .SetPercent(percent)
                 .SetLayer(layer)
                 .SetStatus(status);
            return Task.FromResult(distributionCommission);
        }

        /// <summary>
        /// 更新分销佣金状态
        /// </summary>
        /// <param name="orderGoodsId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public async Task<DistributionCommission> UpdateStatusAsync(Guid orderGoodsId, ShopCommissionStatus status)
        {
            // Looks up by OrderGoodsId, not by Id; ABP's predicate FindAsync uses SingleOrDefault,
            // so two commissions for the same order goods item would throw here.
            DistributionCommission? distributionCommission = await _distributionCommissionRepository.FindAsync(x => x.OrderGoodsId == orderGoodsId).ConfigureAwait(false);
            if (distributionCommission == null)
            {
                // UserFriendlyException lets ABP pass the message through to the client, unlike
                // the plain exceptions the other managers here throw.
                throw new UserFriendlyException("商城分销佣金信息不存在");
            }
            distributionCommission.SetStatus(status);
            // Persists the status change right away and returns the updated entity.
            return await _distributionCommissionRepository.UpdateAsync(distributionCommission).ConfigureAwait(false);
        }

        /// <summary>
        /// 计算分销佣金
        /// </summary>
        /// <param name="distributionCommission">分销佣金对象</param>
        /// <param name="commission">佣金</param>
        /// <returns></returns>
        public Task< DistributionCommission > UpdateCommissionNoSaveAsync( DistributionCommission distributionCommission, decimal commission )
        {
            // Adds the delta to the current amount and clamps at zero: with Commission 10 and
            // commission -15 the sum is -5, so 0 is stored; with 10 and 5, 15 is stored.
            decimal newCommission = distributionCommission.Commission + commission <= decimal.Zero ? decimal.Zero : distributionCommission.Commission + commission;
            distributionCommission.SetCommission( newCommission );
            return Task.FromResult( distributionCommission );
        }

        /// <summary>
        /// 更新分销佣金状态 不保存
        /// </summary>
        /// <param name="distributionCommission">分销佣金对象</param>
        /// <param name="status">状态</param>
        /// <returns></returns>
        public Task<DistributionCommission> UpdateStatusNoSaveAsync(DistributionCommission distributionCommission, ShopCommissionStatus status)
        {
            // No enum or transition check is made; the change lasts only if the caller saves the
            // entity.
            distributionCommission.SetStatus( status );
            return Task.FromResult( distributionCommission );
        }
    }
}
