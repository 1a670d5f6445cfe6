/*
 * Declares the shop domain module, which ABP initializes only after the DDD, Identity, shop-shared
 * and site domain modules it depends on.
 */
using Volo.Abp.Domain;
using Volo.Abp.Identity;
using Volo.Abp.Modularity;
using QuaviNia.XTime.Site;

namespace QuaviNia.XTime.Shop;

[DependsOn(typeof(AbpDddDomainModule), typeof(AbpIdentityDomainModule), typeof(ShopDomainSharedModule), typeof(SiteDomainModule))]
public class ShopDomainModule : AbpModule
{}
