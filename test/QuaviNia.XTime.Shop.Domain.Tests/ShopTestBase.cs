using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.Shop;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Site.Site;
using Volo.Abp;
using Xunit;

namespace QuaviNia.Shop.Tests;

/// <summary>
/// Starts the module as its host does, with one stored site and channel; a new application for
/// each test, so no data is shared between tests.
/// </summary>
public abstract class ShopTestBase : IDisposable
{
    protected const string SiteCode = "site-1";
    protected const string ChannelCode = "channel-1";

    private readonly IAbpApplicationWithInternalServiceProvider _application;

    protected ShopTestBase()
    {
        Environment.SetEnvironmentVariable("Abp__Telemetry__IsEnabled", "false");
        // Many applications start at once: no file watcher each for a configuration file.
        _application = AbpApplicationFactory.Create<ShopDomainModule>(options => options.Configuration.ReloadOnChange = false);
        _application.Initialize();
        Site = Get<ISitesRepository>().InsertAsync(new Sites(Guid.NewGuid(), SiteCode)).GetAwaiter().GetResult();
        Channel = Get<IChannelsRepository>().InsertAsync(new Channels(Guid.NewGuid(), ChannelCode)).GetAwaiter().GetResult();
    }

    protected Sites Site { get; }

    protected Channels Channel { get; }

    protected T Get<T>() where T : notnull => _application.ServiceProvider.GetRequiredService<T>();

    /// <summary>The name of the missing thing that the call reports.</summary>
    protected static async Task<string> Missing(Func<Task> act) =>
        (await Assert.ThrowsAsync<DataNotExistsErrorException>(act)).Data["name"] as string;

    public void Dispose()
    {
        _application.Shutdown();
        _application.Dispose();
    }
}
