/*
 * Creates SignInPrize entities for a site resolved by its code and sets their IsUsed flag. Neither
 * method calls a repository, so storing the result is left to the caller.
 */
using Microsoft.Extensions.Logging;
using System;
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Service.Manager
{
    public class SignInPrizeManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;

        public SignInPrizeManager(ISitesRepository sitesRepository)
        {
            _sitesRepository = sitesRepository;
        }

        public async Task<SignInPrize> CreateAsync(
          string siteCode,
          Guid signInId,
          Guid userId,
          Guid ruleId,
          SignInPrizeType prizeType,
          int count,
          bool isUsed)
        {
            // Takes the first site whose Code equals siteCode and throws a plain Exception when
            // there is none.
            Sites site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode).ConfigureAwait(false)).FirstOrDefault();
            if (site == null) throw new System.Exception("SiteCode不存在！");

            // CreateTime comes from DateTime.Now, the server's local clock at the moment of
            // creation, rather than from the caller.
            return new SignInPrize(
                GuidGenerator.Create(),
                site.Id,
                site.Code,
                signInId,
                userId,
                ruleId,
                prizeType,
                count,
                isUsed,
                DateTime.Now);
        }

        /// <summary>
        /// Assigns the flag in memory only, in either direction; nothing is awaited.
        /// </summary>
        public async Task UpdateIsUsedAsync(SignInPrize signInPrize, bool isUsed)
        {
            signInPrize.IsUsed = isUsed;
        }
    }
}
