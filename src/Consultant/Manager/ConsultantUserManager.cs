/*
 * Creates a ConsultantUser that links a consultant to a user at a site, with a new id from
 * GuidGenerator and the local time. It checks nothing and makes no repository call, so storing the
 * result is left to the caller.
 */
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Consultant.Interface;
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Services;
using Volo.Abp.Guids;
using Volo.Abp.Identity;

namespace QuaviNia.XTime.Shop.Consultant.Manager
{
    public class ConsultantUserManager : CustomDomainService
    {
        public async Task<ConsultantUser> CreateAsync(
            Guid siteId,
            string siteCode,
            Guid consultantId,
            Guid userId)
        {
            var consultantUser = new ConsultantUser(
                GuidGenerator.Create(),
                siteId,
                siteCode,
                consultantId,
                userId,
                DateTime.Now);
            return consultantUser;
        }
    }
}
