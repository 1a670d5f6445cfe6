/*
 * One titled value attached to an order item, placed by Sort.
 */
namespace QuaviNia.XTime.Shop.Config
{
    public class OrderGoodsAdditionalInformation
    {
        public string Title { get; set; }
        public string Value { get; set; }
        public int Sort { get; set; }
    }
}
