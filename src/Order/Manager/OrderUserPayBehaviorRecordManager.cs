/*
 * Creates user payment behaviour records and validates two of their fields. CreateAsync builds the
 * record, then passes it through SetUserId, which requires the user to exist, and SetStatus, which
 * requires a named PaymentStatus member. Either check throws, so a record is returned only when
 * both pass. Nothing is saved here.
 */
using System;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.User;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Identity;
using QuaviNia.XTime.Domain.Services;

namespace QuaviNia.XTime.Shop.Order.Manager
{
    /// <summary>
    /// 用户支付行为记录
    /// </summary>
    public class OrderUserPayBehaviorRecordManager : CustomDomainService
    {
        private readonly IUsersRepository _usersRepository;

        public OrderUserPayBehaviorRecordManager(
            IUsersRepository usersRepository)
        {
            _usersRepository = usersRepository;
        }

        public async Task<OrderUserPayBehaviorRecord> CreateAsync(Guid userId, string businessNo, string outTradeNumber, PaymentStatus status)
        {
            var record = new OrderUserPayBehaviorRecord(Guid.NewGuid(),
                userId, businessNo, outTradeNumber, status, DateTime.Now
            );
            // The constructor already received userId and status. These calls assign them again
            // only to run the checks, so an unknown user throws BusinessException before the
            // record is returned.
            await SetUserId(record, userId).ConfigureAwait(false);
            await SetStatus(record, status).ConfigureAwait(false);
            return record;
        }

        public async Task SetUserId(OrderUserPayBehaviorRecord record, Guid userId)
        {
            // Only existence is checked, and the loaded user is not kept.
            var user = await _usersRepository.FindAsync(x => x.Id == userId).ConfigureAwait(false);
            if (user == null)
            {
                throw new BusinessException(message: "userId不存在。");
            }
            record.UserId = userId;
        }

        public async Task SetStatus(OrderUserPayBehaviorRecord record, PaymentStatus status)
        {
            // Enum.IsDefined rejects integers cast to PaymentStatus that match no named member,
            // such as (PaymentStatus)999.
            if (!System.Enum.IsDefined(typeof(PaymentStatus), status))
            {
                throw new ArgumentException("{0}类型不正确。", "status");
            }
            record.Status = status;
        }

        /// <summary>
        /// Assigns the time with no check, so any value the caller passes is stored.
        /// </summary>
        public async Task SetLastModifyTime(OrderUserPayBehaviorRecord record, DateTime lastModifyTime)
        {
            record.LastModifyTime = lastModifyTime;
        }
    }
}
