/*
 * Builds a LinkedMallCallBackRecords entity from the callback fields, with a new id from
 * GuidGenerator and the local DateTime.Now as its time. It only constructs the object and does not
 * persist it, and since it awaits nothing it completes synchronously.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.LinkedMall.Manager;

public class LinkedMallCallBackRecordsManager : CustomDomainService
{
    public async Task<LinkedMallCallBackRecords> CreateAsync(
        string requestId,
        string distributorId,
        string distributorMallId,
        string lmItemId,
        long itemId,
        string distributionTradeId,
        string mainDistributionOrderId,
        string subDistributionOrderId,
        CallBackType callBackType,
        string data
        )
    {

        return new LinkedMallCallBackRecords(
            GuidGenerator.Create(),
            requestId,
            distributorId,
            distributorMallId,
            lmItemId,
            itemId,
            distributionTradeId,
            mainDistributionOrderId,
            subDistributionOrderId,
            callBackType,
            data,
            DateTime.Now);
    }
}
