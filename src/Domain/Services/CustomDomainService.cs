using Volo.Abp.Domain.Services;

namespace QuaviNia.XTime.Domain.Services
{
    /// <summary>
    /// The base of the shop's domain services ("managers").
    /// </summary>
    public abstract class CustomDomainService : DomainService
    {
    }
}
