// Stand-in for the domain services and the module of Volo.Abp.Ddd.Domain, which NuGet here does not
// serve. A domain service is registered by ABP's conventions as a transient service.
using Volo.Abp.DependencyInjection;
using Volo.Abp.Guids;
using Volo.Abp.Modularity;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.Domain.Services
{
    public interface IDomainService : ITransientDependency
    {
    }

    public abstract class DomainService : IDomainService
    {
        public IGuidGenerator GuidGenerator { get; set; } = SimpleGuidGenerator.Instance;

        public ICurrentTenant CurrentTenant { get; set; } = new HostTenant();
    }
}

namespace Volo.Abp.Domain
{
    public class AbpDddDomainModule : AbpModule
    {
    }
}
