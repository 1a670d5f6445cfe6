/*
 * Creates and updates LinkedMall sub-order after-sale records. CreateAsync fills in the claim
 * inputs and starts the later fields at zero, empty strings, nulls, DateTime.MinValue and fixed
 * initial logistics values. It then resolves the site and channel by code, throwing
 * DataNotExistsErrorException if either is missing. UpdateInitApplyRefund overwrites the claim
 * inputs wholesale. UpdateApplyRefund, UpdateSyncDistributionRefundInfo and UpdateQueryRefund
 * merge in partial data: a null value, or a null or empty string, leaves the stored field as it
 * is. Partner amounts are divided by 100 and rounded to two decimals, and none of the methods
 * persist the entity.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.LinkedMall.Manager
{
    public class LinkedMallSubOrderAfterSaleManager :CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;
        private readonly IChannelsRepository _channelRepository;
        public LinkedMallSubOrderAfterSaleManager(ISitesRepository sitesRepository, IChannelsRepository channelRepository)
        {
            _sitesRepository = sitesRepository;
            _channelRepository = channelRepository;
        }

        /// <summary>
        /// minRefundFee and maxRefundFee are stored exactly as given, with no division by 100,
        /// unlike the partner amounts handled in the update methods.
        /// </summary>
        public async Task<LinkedMallSubOrderAfterSale> CreateAsync(string siteCode, string channelCode, 
            string mainDistributionOrderId, string subDistributionOrderId,BizClaimType bizClaimType,SubOrderGoodsStatus goodsStatus,
            bool? mainOrderRefund,decimal minRefundFee,decimal maxRefundFee,string reasonList)
        {
            // Besides the claim inputs, the initial order logistics status is LogisticsSend and
            // the return-goods logistics status is NoLogisticsInfo. Date fields start at
            // DateTime.MinValue rather than null, and the site and channel ids start as Guid.Empty
            // until the lookups below replace them.
            var shopLinkedMallSubOrderAfterSale = new LinkedMallSubOrderAfterSale(GuidGenerator.Create(), Guid.Empty, siteCode, Guid.Empty, channelCode, mainDistributionOrderId, subDistributionOrderId, bizClaimType, goodsStatus, mainOrderRefund, minRefundFee, maxRefundFee, reasonList,
                0, 0, 0, "","", null, null, null, LogisticsStatus.LogisticsSend, ReturnGoodLogisticsStatus.NoLogisticsInfo,
                string.Empty, 0, 0, string.Empty, string.Empty,string.Empty,DateTime.MinValue,DateTime.MinValue,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,DateTime.MinValue,0,0,0,string.Empty,string.Empty,string.Empty,string.Empty, Guid.Empty);


            // The site lookup runs before the channel lookup, so a missing site throws and the
            // channel is never queried.
            await SetSiteCodeAsync(shopLinkedMallSubOrderAfterSale, siteCode).ConfigureAwait(false);
            await SetChannelCodeAsync(shopLinkedMallSubOrderAfterSale, channelCode).ConfigureAwait(false);

            return shopLinkedMallSubOrderAfterSale;
        }

        private async Task SetSiteCodeAsync(LinkedMallSubOrderAfterSale linkedMallSubOrderAfterSale, string siteCode)
        {
            // The entity ends up with the stored site's code, not the argument.
            var site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false);
            if (site is null)
            {
                throw new DataNotExistsErrorException(nameof(site));
            }

            linkedMallSubOrderAfterSale.SiteId = site.Id;
            linkedMallSubOrderAfterSale.SiteCode = site.Code;
        }

        private async Task SetChannelCodeAsync(LinkedMallSubOrderAfterSale linkedMallSubOrderAfterSale, string channelCode)
        {

            // Follows the site lookup's pattern: a null result throws with the name "channel";
            // otherwise the id and code come from the stored channel.
            var channel = await _channelRepository.FindAsync(x => x.Code == channelCode).ConfigureAwait(false);
            if (channel is null)
            {
                throw new DataNotExistsErrorException(nameof(channel));
            }

            linkedMallSubOrderAfterSale.ChannelId = channel.Id;
            linkedMallSubOrderAfterSale.ChannelCode = channel.Code;
        }

        /// <summary>
        /// 业务类型初始
        /// </summary>
        /// <param name="linkedMallSubOrderAfterSale"></param>
        /// <param name="bizClaimType"></param>
        /// <param name="goodsStatus"></param>
        /// <param name="mainOrderRefund"></param>
        /// <param name="minRefundFee"></param>
        /// <param name="maxRefundFee"></param>
        /// <param name="reasonList"></param>
        /// <returns></returns>
        public async Task UpdateInitApplyRefund(LinkedMallSubOrderAfterSale linkedMallSubOrderAfterSale,
            BizClaimType bizClaimType, SubOrderGoodsStatus goodsStatus, bool? mainOrderRefund, decimal minRefundFee,
            decimal maxRefundFee, string reasonList)
        {
            // All six fields are assigned without null or empty checks, unlike the partial updates
            // below, so passing null for mainOrderRefund or reasonList clears the stored value.
            linkedMallSubOrderAfterSale.BizClaimType = bizClaimType;
            linkedMallSubOrderAfterSale.GoodsStatus = goodsStatus;
            linkedMallSubOrderAfterSale.MainOrderRefund = mainOrderRefund;
            linkedMallSubOrderAfterSale.MinRefundFee = minRefundFee;
            linkedMallSubOrderAfterSale.MaxRefundFee = maxRefundFee;
            linkedMallSubOrderAfterSale.ReasonList = reasonList;
        }

        /// <summary>
        /// 申请售后（买家视角）
        /// </summary>
        /// <param name="linkedMallSubOrderAfterSale"></param>
        /// <param name="applyRefundFee"></param>
        /// <param name="applyRefundCount"></param>
        /// <param name="reasonTextId"></param>
        /// <param name="leaveMessage"></param>
        /// <param name="leavePictureLists"></param>
        /// <param name="disputeStatus"></param>
        /// <param name="disputeType"></param>
        /// <param name="disputeId"></param>
        /// <returns></returns>
        public async Task UpdateApplyRefund(LinkedMallSubOrderAfterSale linkedMallSubOrderAfterSale, decimal? applyRefundFee, int? applyRefundCount,
            long? reasonTextId,string leaveMessage,string leavePictureLists, int? disputeStatus,int ? disputeType,long? disputeId,Guid ? afterSaleOrderId)
        {
            // Each field is written only when a value is supplied, so callers can pass just the
            // parts the partner returned. This also means the method cannot reset a field back to
            // empty.
            if (applyRefundFee != null)
            {
                linkedMallSubOrderAfterSale.ApplyRefundFee = applyRefundFee.Value;
            }

            if (applyRefundCount != null)
            {
                linkedMallSubOrderAfterSale.ApplyRefundCount = applyRefundCount.Value;
            }

            if (reasonTextId != null)
            {
                linkedMallSubOrderAfterSale.ReasonTextId = reasonTextId.Value;
            }

            // Null and empty strings are treated alike and skipped, so an empty message never
            // overwrites an earlier one.
            if (!string.IsNullOrEmpty(leaveMessage))
            {
                linkedMallSubOrderAfterSale.LeaveMessage = leaveMessage;
            }

            if (!string.IsNullOrEmpty(leavePictureLists))
            {
                linkedMallSubOrderAfterSale.LeavePictureLists = leavePictureLists;
            }
            

            if (disputeStatus != null)
            {
                // The int is cast straight to the enum; C# accepts any integer in such a cast, so
                // a code with no named member is still stored as that number.
                linkedMallSubOrderAfterSale.DisputeStatus = (DisputeStatus)disputeStatus.Value;
            }
            
            if (disputeType != null)
            {
                linkedMallSubOrderAfterSale.DisputeType = (DisputeType)disputeType.Value;
            }
            
            if (disputeId != null)
            {
                linkedMallSubOrderAfterSale.DisputeId = disputeId.Value;
            }
            if (afterSaleOrderId != null)
            {
                linkedMallSubOrderAfterSale.AfterSaleOrderId = afterSaleOrderId.Value;
            }
            
            
        }

        /// <summary>
        /// 同步分销退款单信息
        /// </summary>
        /// <param name="linkedMallSubOrderAfterSale"></param>
        /// <param name="payOrderId"></param>
        /// <param name="gmtCreate"></param>
        /// <param name="refundFee"></param>
        /// <param name="previousRefundFee"></param>
        /// <param name="goodsFee"></param>
        /// <param name="postFee"></param>
        /// <param name="messageType"></param>
        /// <param name="refuseReasonId"></param>
        /// <param name="refuseReasonText"></param>
        /// <param name="returnGoodsLogistics"></param>
        /// <returns></returns>
        public async Task UpdateSyncDistributionRefundInfo(LinkedMallSubOrderAfterSale linkedMallSubOrderAfterSale,
            string payOrderId, string gmtCreate, string refundFee, string previousRefundFee, string goodsFee,
            string postFee, string messageType, string refuseReasonId, string refuseReasonText,
            string returnGoodsLogistics)
        {
            // Every argument arrives as a string, and a null or empty one leaves the matching
            // field untouched.
            if (!string.IsNullOrEmpty(payOrderId))
            {
                linkedMallSubOrderAfterSale.PayOrderId = payOrderId;
            }

            if (!string.IsNullOrEmpty(gmtCreate))
            {
                // DateTime.Parse uses the current culture and throws FormatException on text it
                // cannot read. When that happens, fields already assigned earlier in this method
                // stay changed.
                linkedMallSubOrderAfterSale.GmtCreate = DateTime.Parse(gmtCreate);
            }

            if (!string.IsNullOrEmpty(refundFee))
            {
                // The text is parsed as a whole number of hundredths, so "1999" becomes 19.99. For
                // integer text the division already yields two decimals, so the rounding only
                // matters for input with its own decimal part. Non-numeric text throws
                // FormatException.
                linkedMallSubOrderAfterSale.RefundFee = Math.Round(decimal.Parse(refundFee) / 100, 2);
            }

            if (!string.IsNullOrEmpty(previousRefundFee))
            {
                // Uses the same conversion as the refund fee; for example, "500" becomes 5.00.
                linkedMallSubOrderAfterSale.PreviousRefundFee = Math.Round(decimal.Parse(previousRefundFee) / 100, 2);
            }

            if (!string.IsNullOrEmpty(goodsFee))
            {
                linkedMallSubOrderAfterSale.GoodsFee = Math.Round(decimal.Parse(goodsFee) / 100, 2);
            }

            if (!string.IsNullOrEmpty(postFee))
            {
                linkedMallSubOrderAfterSale.PostFee = Math.Round(decimal.Parse(postFee) / 100, 2);
            }

            // The message type and refuse-reason fields are copied as text, with no mapping or
            // validation.
            if (!string.IsNullOrEmpty(messageType))
            {
                linkedMallSubOrderAfterSale.MessageType = messageType;
            }

            if (!string.IsNullOrEmpty(refuseReasonId))
            {
                linkedMallSubOrderAfterSale.RefuseReasonId = refuseReasonId;
            }

            if (!string.IsNullOrEmpty(refuseReasonText))
            {
                linkedMallSubOrderAfterSale.RefuseReasonText = refuseReasonText;
            }

            if (!string.IsNullOrEmpty(returnGoodsLogistics))
            {
                linkedMallSubOrderAfterSale.ReturnGoodsLogistics = returnGoodsLogistics;
            }
          
        }


        /// <summary>
        /// 查询退款单
        /// </summary>
        /// <param name="linkedMallSubOrderAfterSale"></param>
        public async Task UpdateQueryRefund(LinkedMallSubOrderAfterSale linkedMallSubOrderAfterSale,
            int? disputeStatus, int? disputeType, int? orderLogisticsStatus, int? returnGoodLogisticsStatus,
            string sellerRefuseReason, long? refundFee, long? realRefundFee, string disputeDesc, string sellerAgreeMsg,
            string sellerRefuseAgreementMessage, string disputeCreateTime,string disputeEndTime,string refunderAddress,string refunderName,string refunderTel,string refunderZipCode)

        {
            // A field changes only when its argument has a value, and the status ints are cast to
            // the enums without a range check.
            if (disputeStatus != null && disputeStatus != null )
            {
                linkedMallSubOrderAfterSale.DisputeStatus = (DisputeStatus)disputeStatus.Value;
            }
            
            if (disputeType != null  && disputeType != null)
            {
                linkedMallSubOrderAfterSale.DisputeType = (DisputeType)disputeType.Value;
            }

            if (orderLogisticsStatus != null && orderLogisticsStatus != null)
            {
                linkedMallSubOrderAfterSale.OrderLogisticsStatus = (LogisticsStatus)orderLogisticsStatus.Value;
            }

            // A value set here replaces the NoLogisticsInfo status given at creation.
            if (returnGoodLogisticsStatus != null && returnGoodLogisticsStatus != null)
            {
                linkedMallSubOrderAfterSale.ReturnGoodLogisticsStatus =
                    (ReturnGoodLogisticsStatus)returnGoodLogisticsStatus.Value;
            }

            if (!string.IsNullOrEmpty(sellerRefuseReason))
            {
                linkedMallSubOrderAfterSale.SellerRefuseReason = sellerRefuseReason;
            }

            if (refundFee != null && refundFee != null)
            {
                // Here the fee arrives as a long rather than text: 2550 is cast to decimal and
                // divided by 100, giving 25.50. This writes the same RefundFee field as
                // UpdateSyncDistributionRefundInfo, so whichever method runs last wins.
                linkedMallSubOrderAfterSale.RefundFee = Math.Round((decimal)refundFee.Value / 100, 2);
            }
            if (realRefundFee != null && realRefundFee != null)
            {
                linkedMallSubOrderAfterSale.RealRefundFee = Math.Round((decimal)realRefundFee.Value / 100, 2);
            }
            if (!string.IsNullOrEmpty(disputeDesc))
            {
                linkedMallSubOrderAfterSale.DisputeDesc = disputeDesc;
            }
            if (!string.IsNullOrEmpty(sellerAgreeMsg))
            {
                linkedMallSubOrderAfterSale.SellerAgreeMsg = sellerAgreeMsg;
            }
            if (!string.IsNullOrEmpty(sellerRefuseAgreementMessage))
            {
                linkedMallSubOrderAfterSale.SellerRefuseAgreementMessage = sellerRefuseAgreementMessage;
            }
            if (!string.IsNullOrEmpty(disputeCreateTime))
            {
                // Parsed with DateTime.Parse, as in the sync method. Unreadable text throws after
                // the earlier fields in this method have already been updated.
                linkedMallSubOrderAfterSale.DisputeCreateTime = DateTime.Parse(disputeCreateTime);
            }
            if (!string.IsNullOrEmpty(disputeEndTime))
            {
                linkedMallSubOrderAfterSale.DisputeEndTime = DateTime.Parse(disputeEndTime);
            }
            
            
            // Refunder contact details are copied verbatim, and only when non-empty.
            if (!string.IsNullOrEmpty(refunderAddress))
            {
                linkedMallSubOrderAfterSale.RefunderAddress = refunderAddress;
            }
            if (!string.IsNullOrEmpty(refunderName))
            {
                linkedMallSubOrderAfterSale.RefunderName = refunderName;
            }
            if (!string.IsNullOrEmpty(refunderTel))
            {
                linkedMallSubOrderAfterSale.RefunderTel = refunderTel;
            }
            if (!string.IsNullOrEmpty(refunderZipCode))
            {
                linkedMallSubOrderAfterSale.RefunderZipCode = refunderZipCode;
            }
        }
        
        
        
        
        
    }
}
