/*
 * Creates the invite-code record for a user. A blank entity gets the user Id, then a checked
 * status, then a fresh eight-character code. The code is drawn at random and checked against the
 * codes repository until no stored record has it, so each call queries the repository at least
 * once. The record is returned without being saved.
 */
using System;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Helper;
using QuaviNia.XTime.Shop.Distribution.Interface;
using System.Threading.Tasks;

namespace QuaviNia.XTime.Shop.Distribution.Manager
{
    /// <summary>
    /// 领域服务 DistributionUserCodes
    /// </summary>
    public class DistributionUserCodesManager : CustomDomainService
    {

        /// <summary>
        /// Used only by SetCode, to look up records that already hold a candidate code.
        /// </summary>
        private readonly IDistributionUserCodesRepository _DistributionUserCodesRepository;

        public DistributionUserCodesManager(IDistributionUserCodesRepository DistributionUserCodesRepository)
        {

            _DistributionUserCodesRepository = DistributionUserCodesRepository;
        }

        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public async Task<DistributionUserCodes> CreateAsync(System.Guid userId, Status status)
        {
            var codes = new DistributionUserCodes();
            await SetUserId(codes, userId).ConfigureAwait(false);
            await SetStatus(codes, status).ConfigureAwait(false);
            // Runs last, after the user Id and status are set; it is the only step here that
            // queries the repository.
            await SetCode(codes).ConfigureAwait(false);//邀请码，写死8位
            return codes;
        }

        /// <summary>
        /// 设置用户ID
        /// </summary>
        /// <param name="codes"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        private async Task SetUserId([Required(ErrorMessage = "{0}不能为空。")] DistributionUserCodes codes, [Required(ErrorMessage = "{0}不能为空。")] System.Guid userId)
        {
            codes.UserId = userId;
        }

        /// <summary>
        /// 设置状态
        /// </summary>
        /// <param name="codes"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentException"></exception>
        public async Task SetStatus([Required(ErrorMessage = "{0}不能为空。")] DistributionUserCodes codes, Status status)
        {
            // IsDefined rejects values cast from integers that match no declared Status member,
            // such as (Status)99.
            bool check = System.Enum.IsDefined(typeof(Status), status);
            if (!check)
            {
                // The message keeps its literal {0}, and the parameter name is passed separately
                // as status.
                throw new ArgumentException("{0}类型不正确。", nameof(status));
            }
            codes.Status = status;
        }

        /// <summary>
        /// 邀请码，写死8位
        /// </summary>
        /// <param name="codes"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        private async Task SetCode([Required(ErrorMessage = "{0}不能为空。")] DistributionUserCodes codes)
        {
            string code = string.Empty;
            bool isExist = true;
            try
            {
                while (isExist)
                {
                    // Each pass draws a new eight-character string. The loop ends only when the
                    // lookup finds no record with that code, so a collision just costs another
                    // draw and query.
                    code = RandomHelper.RandomStr(8, true);
                    isExist = (await _DistributionUserCodesRepository.GetListAsync(x => x.Code == code).ConfigureAwait(false)).Count > 0;
                }
                codes.Code = code;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
