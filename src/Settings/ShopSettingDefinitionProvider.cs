/*
 * Registers the shop module's ABP setting definition provider; Define adds no definitions.
 */
namespace QuaviNia.XTime.Shop.Settings;

using Volo.Abp.Settings;


public class ShopSettingDefinitionProvider : SettingDefinitionProvider
{
    public override void Define(ISettingDefinitionContext context)
    {

    }
}
