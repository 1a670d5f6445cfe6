/*
 * Data shapes for item attributes. LMAttributeModel holds one attribute's id, name, value,
 * description and data type string. LMItemAttributeMap holds a tax invoice string and a tax rate
 * code string.
 */
namespace QuaviNia.XTime.Shop.Config
{
    public class LMAttributeModel
    {
        /// <summary>
        /// The attribute id is a 64-bit number, not a Guid like the ids elsewhere.
        /// </summary>
        public long AttrId { get; set; }
        /// <summary>
        /// 属性值
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// 属性名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 属性描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// data_type(array=数组,bool=布尔值,range=范围,enum=枚举,input=输入)
        /// </summary>
        public string DataType { get; set; }
    }

    public class LMItemAttributeMap
    {
        public string TaxInvoice { get; set; }
        public string TaxRateCode { get; set; }
    }
}
