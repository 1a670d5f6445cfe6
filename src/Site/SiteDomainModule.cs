using Volo.Abp.Domain;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Site;

/// <summary>
/// The Site module: sites, channels, categories, applications and the common data (regions,
/// logistics companies, tags) that the shop reads.
/// </summary>
[DependsOn(typeof(AbpDddDomainModule))]
public class SiteDomainModule : AbpModule
{
}
