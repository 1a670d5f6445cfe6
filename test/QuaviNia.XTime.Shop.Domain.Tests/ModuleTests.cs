using QuaviNia.XTime.Shop;
using Volo.Abp.Domain.Services;
using Xunit;

namespace QuaviNia.Shop.Tests;

public class ModuleTests : ShopTestBase
{
    [Fact]
    public void Every_manager_is_served_by_the_module()
    {
        var managers = typeof(ShopDomainModule).Assembly.GetTypes()
            .Where(t => t.IsClass && !t.IsAbstract && typeof(DomainService).IsAssignableFrom(t))
            .ToList();

        Assert.Equal(96, managers.Count);
        foreach (var manager in managers)
        {
            Assert.NotNull(Get<IServiceProvider>().GetService(manager));
        }
    }
}
