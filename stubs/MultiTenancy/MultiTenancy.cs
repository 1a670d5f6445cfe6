// Stand-in for Volo.Abp.MultiTenancy, which NuGet here does not serve: the current tenant is always
// the host (a null id).
namespace Volo.Abp.MultiTenancy
{
    public interface IMultiTenant
    {
        Guid? TenantId { get; }
    }

    public interface ICurrentTenant
    {
        Guid? Id { get; }
    }

    public class HostTenant : ICurrentTenant
    {
        public Guid? Id => null;
    }
}
