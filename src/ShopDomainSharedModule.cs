using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Shop;

/// <summary>
/// The shop's shared part: its enums, constants and exceptions.
/// </summary>
public class ShopDomainSharedModule : AbpModule
{
}
