/*
 * Creates commission calculation log entries of type DistributionCommissionCalcLogs. CreateAsync
 * builds the entity with a new Guid from GuidGenerator and the current local time, then passes the
 * status through SetCalcStatus. SetCalcStatus rejects values that are not defined in
 * ShopDistributionCommissionCalcStatus. The entity is returned without being inserted, so the
 * caller has to persist it.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Distribution.Manager
{
    /// <summary>
    /// 分销商
    /// </summary>
    public class DistributionCommissionCalcLogsManager : CustomDomainService
    {
        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="orderId">订单ID</param>
        /// <param name="goodsId">商品ID</param>
        /// <param name="totalActualPrice">总价格</param>
        /// <param name="firstInvitedId">第一个分销ID</param>
        /// <param name="firstCommission">第一个分销佣金</param>
        /// <param name="secondInvitedId">第二个邀请人ID</param>
        /// <param name="secondCommission">第二个分销佣金</param>
        /// <param name="calcStatus">计算状态</param>
        /// <returns></returns>
        public async Task<DistributionCommissionCalcLogs> CreateAsync(Guid userId, Guid orderId, Guid? goodsId, decimal totalActualPrice, Guid? firstInvitedId, decimal firstCommission, Guid? secondInvitedId, decimal secondCommission, ShopDistributionCommissionCalcStatus calcStatus ) 
        {
            // The status is already handed to the constructor here; the SetCalcStatus call that
            // follows is what validates it.
            DistributionCommissionCalcLogs calcLog = new(
                GuidGenerator.Create(),
                userId,
                 orderId,
                 goodsId,
                 totalActualPrice,
                firstInvitedId,
                firstCommission,
                secondInvitedId,
                secondCommission,
                calcStatus,
                DateTime.Now);
            // Completes synchronously because SetCalcStatus returns a completed task; for an
            // undefined status the ArgumentException surfaces here and no log is returned.
            await SetCalcStatus( calcLog, calcStatus ).ConfigureAwait( false );
            return calcLog;
        }


        private Task SetCalcStatus(  [Required] DistributionCommissionCalcLogs calcLogs, [Required] ShopDistributionCommissionCalcStatus calcStatus )
        {
            // Enum.IsDefined rejects an integer cast to the enum that matches no named member,
            // such as (ShopDistributionCommissionCalcStatus)99 when no member has the value 99.
            var check = System.Enum.IsDefined( typeof( ShopDistributionCommissionCalcStatus ), calcStatus );
            if (!check)
                throw new ArgumentException( "{0}类型不正确。", nameof( calcLogs ) );
            calcLogs.CalcStatus = calcStatus;
            return Task.CompletedTask;
        }
    }
}
