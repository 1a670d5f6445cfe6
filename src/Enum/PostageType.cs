/*
 * Postage mode: Free 0 is the default, then Fixed 1 and Template 2.
 */
namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>运费方式</summary>
    public enum PostageType
    {
        Free = 0,
        Fixed = 1,
        Template = 2
    }
}
