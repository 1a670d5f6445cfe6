
/*
 * Shop module database naming: a fixed connection string name, a settable table prefix and an
 * optional schema.
 */
namespace QuaviNia.XTime.Shop;

public static class ShopDbProperties
{
    public const string ConnectionStringName = "Shop";

    public static string DbTablePrefix { get; set; } = "Shop";

    public static string? DbSchema { get; set; } = null;
}
