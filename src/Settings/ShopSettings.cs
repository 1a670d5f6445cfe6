/*
 * Names the settings group for the shop through the constant GroupName.
 */
namespace QuaviNia.XTime.Shop.Settings
{
    public static class ShopSettings
    {
        public const string GroupName = "Shop";
    }
}
