/*
 * Supplier nature: Enterprise 0 is the default, and Individual is 1.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>供应商性质</summary>
    public enum SupplierType
    {
        Enterprise = 0,
        Individual = 1
    }
}
