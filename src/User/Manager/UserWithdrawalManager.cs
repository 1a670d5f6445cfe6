/*
 * Builds and modifies UserWithdrawal entities; the NoSave methods leave saving to the caller.
 * CreateNoSaveAsync creates a placeholder withdrawal, looks up the client and the site by their
 * codes and throws if either is missing, then applies capital, synopsis, status and type. The two
 * NoSave update methods only call fluent setters and wrap the same instance in a completed task.
 * UpdateStatus writes its change through the repository, and GetAsync loads a withdrawal with its
 * details.
 */
using System.Threading.Tasks;
using Volo.Abp;
using QuaviNia.XTime.Common.Enum.WeChat;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Site.Application;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.User.Manager
{
    public class UserWithdrawalManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;
        private readonly IUserWithdrawalRepository _userWithdrawalRepository;
        private readonly IApplicationsRepository _applicationsRepository;
        public UserWithdrawalManager(ISitesRepository sitesRepository, IUserWithdrawalRepository userWithdrawalRepository, IApplicationsRepository applicationsRepository)
        {
            _sitesRepository = sitesRepository;
            _userWithdrawalRepository = userWithdrawalRepository;
            _applicationsRepository = applicationsRepository;
        }

        #region 创建不保存
        public async Task<UserWithdrawal> CreateNoSaveAsync(
            string clientId,
            string siteCode,
            decimal capital,
            UserWithdrawalStatus status,
            string synopsis,
            string batchId,
            string outBatchNo,
            string outDetailNo,
            WeChatPayOutDetailStatus? outDetailStatus,
            WeChatPayBatchStatus? batchStatus,
            WithdrawalType type)
        {
            // Starts with a null client, a Guid.Empty site id, zero capital and null batch fields;
            // the calls below fill in the client, the site and the capital.
            var userWithdrawal = new UserWithdrawal(GuidGenerator.Create(), null, Guid.Empty, siteCode, 0, status, null, null, null, null, null, null, type);
            // The client lookup runs first, so when both the client and the site are unknown, the
            // client error is the one thrown.
            await SetClientAsync(userWithdrawal, clientId).ConfigureAwait(false);
            await SetSiteAsync(userWithdrawal, siteCode).ConfigureAwait(false);
            // Status and type were already given to the constructor; they are set again here along
            // with capital and synopsis.
            userWithdrawal.SetCapital(capital).SetSynopsis(synopsis).SetStatus(status).SetType(type);
            return userWithdrawal;
        }

        /// <summary>
        /// Returns Task.FromResult with the same instance, so nothing is awaited or saved here.
        /// </summary>
        public Task<UserWithdrawal> UpdateNoSaveAsync(
            UserWithdrawal userWithdrawal,
            decimal capital,
            UserWithdrawalStatus status,
            string synopsis,
            string batchId,
            string outBatchNo,
            string outDetailNo,
            WeChatPayOutDetailStatus outDetailStatus,
            WeChatPayBatchStatus batchStatus)
        {
            userWithdrawal
                .SetCapital(capital)
                .SetSynopsis(synopsis)
                .SetBatchId(batchId)
                .SetOutDetailNo(outDetailNo)
                .SetOutBatchNo(outBatchNo)
                .SetStatus(status)
                .SetOutDetailStatus(outDetailStatus)
                .SetBatchStatus(batchStatus);
            return Task.FromResult(userWithdrawal);
        }

        /// <summary>
        /// Works like UpdateNoSaveAsync but leaves capital and synopsis alone, changing only the
        /// batch identifiers and statuses.
        /// </summary>
        public Task<UserWithdrawal> UpdateBatchAndStatusNoSaveAsync(
           UserWithdrawal userWithdrawal,
           UserWithdrawalStatus status,
           string batchId,
           string outBatchNo,
           string outDetailNo,
           WeChatPayOutDetailStatus outDetailStatus,
           WeChatPayBatchStatus batchStatus)
        {
            userWithdrawal
                .SetBatchId(batchId)
                .SetOutBatchNo(outBatchNo)
                .SetOutDetailNo(outDetailNo)
                .SetStatus(status)
                .SetOutDetailStatus(outDetailStatus)
                .SetBatchStatus(batchStatus);
            return Task.FromResult(userWithdrawal);
        }


        #endregion 创建不保存

        public async Task<UserWithdrawal> UpdateStatus(UserWithdrawal userWithdrawal, UserWithdrawalStatus status)
        {
            // Unlike the NoSave methods, this writes the change through the repository at once and
            // returns the updated entity.
            userWithdrawal.SetStatus(status);
            return await _userWithdrawalRepository.UpdateAsync(userWithdrawal).ConfigureAwait(false);
        }

        internal async Task SetSiteAsync(UserWithdrawal userWithdrawal, string siteCode)
        {
            // The lookup includes details; when a site is found, both SiteId and SiteCode are
            // taken from the stored site.
            var site = await _sitesRepository.FindAsync(x => x.Code == siteCode, true).ConfigureAwait(false);
            if (site == null)
            {
                // nameof(siteCode) gives the literal "siteCode", so the message names the
                // parameter, not the value.
                throw new BusinessException(message: $"{nameof(siteCode)}不存在。");
            }

            userWithdrawal.SiteId = site.Id;
            userWithdrawal.SiteCode = site.Code;
        }

        public async Task<UserWithdrawal> GetAsync(Guid id)
        {
            var userWithdrawal = await _userWithdrawalRepository.GetAsync(id, true).ConfigureAwait(false);
            if (userWithdrawal == null)
            {
                throw new UserFriendlyException("提现记录不存在");
            }
            return userWithdrawal;
        }

        private async Task SetClientAsync(UserWithdrawal userWithdrawal, string clientId)
        {
            // Matches the application's Code against clientId and then stores the clientId string
            // itself on the withdrawal, not the application's id.
            var client = await _applicationsRepository.FindAsync(x => x.Code == clientId, true).ConfigureAwait(false);
            if (client == null)
            {
                throw new UserFriendlyException("客户端Id不存在");
            }
            userWithdrawal.SetClientId(clientId);
        }
    }
}
