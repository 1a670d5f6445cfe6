// Stand-in for Volo.Abp.Identity.Domain, which NuGet here does not serve: an identity user entity
// and an in-memory repository of them, served by AbpIdentityDomainModule.
using Volo.Abp.Domain;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Modularity;

namespace Volo.Abp.Identity
{
    public class IdentityUser : AggregateRoot<Guid>
    {
        public virtual string Name { get; set; }

        public virtual string PhoneNumber { get; set; }

        protected IdentityUser()
        {
        }

        public IdentityUser(Guid id, string name, string phoneNumber) : base(id)
        {
            Name = name;
            PhoneNumber = phoneNumber;
        }
    }

    public interface IIdentityUserRepository : IRepository<IdentityUser, Guid>
    {
    }

    public class IdentityUserRepository : MemoryRepository<IdentityUser, Guid>, IIdentityUserRepository
    {
    }

    [DependsOn(typeof(AbpDddDomainModule))]
    public class AbpIdentityDomainModule : AbpModule
    {
    }
}
