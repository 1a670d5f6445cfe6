/*
 * Builds and validates Consultant entities for a site. CreateAsync constructs the entity with a
 * new id, then runs the setters in a fixed order. The site code is resolved to a real site first,
 * which fills in the site id, and the mobile uniqueness check runs last, scoped to that site. The
 * public setters can also be called alone on an existing consultant, while the private ones run
 * only inside CreateAsync. A failed check throws a plain Exception.
 */
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Site.Site;
using QuaviNia.XTime.Shop.Consultant.Interface;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp.Domain.Services;
using Volo.Abp.Guids;
using Volo.Abp.Identity;

namespace QuaviNia.XTime.Shop.Consultant.Manager
{
    public class ConsultantManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;
        private readonly IConsultantRepository _consultantRepository;
        public ConsultantManager(
            ISitesRepository sitesRepository,
            IConsultantRepository consultantRepository)
        {
            _sitesRepository = sitesRepository;
            _consultantRepository = consultantRepository;
        }
        public async Task<Consultant> CreateAsync(
            string siteCode,
            string weChatWorkNickName,
            string consultantName,
            string consultantMobile,
            string consultantUnionId,
            Status status)
        {
            // The second constructor argument is Guid.Empty. SetSiteCode then assigns SiteId from
            // the looked-up site, so the returned consultant carries the site's id instead. The
            // creation time is the local DateTime.Now.
            var consultant = new Consultant(
                GuidGenerator.Create(),
                Guid.Empty,
                siteCode,
                weChatWorkNickName,
                consultantName,
                consultantMobile,
                consultantUnionId,
                status,
                DateTime.Now);
            await SetSiteCode(consultant, siteCode);
            // Status goes through the IsDefined check here even though it was already passed to
            // the constructor.
            await SetStatus(consultant, status);
            await SetWeChatWorkNickName(consultant, weChatWorkNickName);
            await SetConsultantName(consultant, consultantName);
            await SetConsultantMobile(consultant, siteCode, consultantMobile);
            return consultant;
        }
        private async Task SetSiteCode(Consultant consultant, string siteCode)
        {
            // If several sites share the code, the first one returned is used; if none matches,
            // creation stops with an exception.
            var site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode)).FirstOrDefault();
            if (site == null) throw new Exception($"{nameof(siteCode)}不存在。");
            consultant.SiteCode = site.Code;
            consultant.SiteId = site.Id;
        }
        public async Task SetStatus(Consultant consultant, Status status)
        {
            // IsDefined rejects integers cast to Status that match no declared member.
            var check = System.Enum.IsDefined(typeof(Status), status);
            if (!check)
            {
                throw new Exception($"{nameof(status)}类型不正确。");
            }
            consultant.Status = status;
        }
        public async Task SetWeChatWorkNickName(Consultant consultant, string weChatWorkNickName)
        {
            // A null or empty nickname leaves the current value unchanged, so a caller can skip
            // the field.
            if (!string.IsNullOrEmpty(weChatWorkNickName))
            {
                consultant.WeChatWorkNickName = weChatWorkNickName;
            }
        }
        public async Task SetConsultantName(Consultant consultant, string consultantName)
        {
            // The same rule as the nickname applies: null or empty is ignored.
            if (!string.IsNullOrEmpty(consultantName))
            {
                consultant.ConsultantName = consultantName;
            }
        }
        private async Task SetConsultantMobile(Consultant consultant, string siteCode, string consultantMobile)
        {
            // The mobile is trimmed for the lookup and for the stored value. Excluding the
            // consultant's own id lets an existing record keep its number. A null mobile throws here.
            var consultantModel = await _consultantRepository.FindAsync(x => x.ConsultantMobile == consultantMobile.Trim() && x.SiteCode == siteCode && x.Id != consultant.Id);
            if (consultantModel != null)
            {
                throw new Exception($"{nameof(consultantMobile)}已经存在。");
            }
            consultant.ConsultantMobile = consultantMobile.Trim();
        }
    }
}
