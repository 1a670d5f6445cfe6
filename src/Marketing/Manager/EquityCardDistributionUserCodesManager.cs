/*
 * Builds new EquityCardDistributionUserCodes objects for a user. CreateAsync sets the user id, a
 * checked status and a fresh random code, in that order, and returns the object without saving it.
 * The code is picked by drawing random eight-character strings until the repository holds no
 * record with the same code.
 */
using System;
using System.Threading.Tasks;

using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Helper;
using QuaviNia.XTime.Shop.Marketing.Interface;
using QuaviNia.XTime.Domain.Services;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    public class EquityCardDistributionUserCodesManager : CustomDomainService
    {
        private readonly IEquityCardDistributionUserCodesRepository _equityCardDistributionUserCodesRepository;
        public EquityCardDistributionUserCodesManager(IEquityCardDistributionUserCodesRepository equityCardDistributionUserCodesRepository) { 
            this._equityCardDistributionUserCodesRepository = equityCardDistributionUserCodesRepository;
        }

        /// <summary>
        /// The returned entity is not inserted here, so the caller must save it. SetCode's
        /// uniqueness check only sees codes that are already stored in the repository.
        /// </summary>
        public async Task<EquityCardDistributionUserCodes> CreateAsync(Guid userId, Status status)
        {
            EquityCardDistributionUserCodes codes = new EquityCardDistributionUserCodes();
            await SetUserId(codes, userId).ConfigureAwait(false);
            await SetStatus(codes, status).ConfigureAwait(false);
            await SetCode(codes).ConfigureAwait(false);
            return codes;
        }
        async Task SetUserId([Required(ErrorMessage = "{0}不能为空。")]EquityCardDistributionUserCodes codes, [Required(ErrorMessage = "{0}不能为空。")]Guid userId)
        {
            codes.UserId = userId;
        }
        public async Task SetStatus([Required(ErrorMessage = "{0}不能为空。")]EquityCardDistributionUserCodes codes, Status status)
        {
            // Enum.IsDefined rejects integers cast to Status that match no named member, such as
            // (Status)999. An enum parameter would otherwise accept such a value.
            bool check = System.Enum.IsDefined(typeof(Status), status);
            if (!check)
            {
                throw new ArgumentException("{0}类型不正确。", nameof(status));
            }
            codes.Status = status;
        }
        async Task SetCode([Required(ErrorMessage = "{0}不能为空。")]EquityCardDistributionUserCodes codes)
        {
            string code = string.Empty;
            bool flag = true;
            try
            {
                while (flag)
                {
                    // Each pass draws a new eight-character candidate. What the true flag selects
                    // is decided inside RandomHelper.
                    code = RandomHelper.RandomStr(8, true);
                    // The loop repeats while any stored record already has this code, and an empty
                    // result list keeps the candidate. Every attempt costs one repository query.
                    flag = (await _equityCardDistributionUserCodesRepository.GetListAsync(x => x.Code == code).ConfigureAwait(false)).Count == 0 ? false : true;
                }
                codes.Code = code;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
