// Stand-in for Volo.Abp.Settings, which NuGet here does not serve: the base of a module's setting
// definitions, registered by ABP's conventions.
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Settings
{
    public interface ISettingDefinitionContext
    {
    }

    public abstract class SettingDefinitionProvider : ITransientDependency
    {
        public abstract void Define(ISettingDefinitionContext context);
    }
}
