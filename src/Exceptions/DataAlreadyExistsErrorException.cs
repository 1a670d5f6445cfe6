/*
 * ABP business exception with the code Shop:DataAlreadyExists; the given name goes into both the
 * message and the Data entry "name".
 */
using Volo.Abp;

namespace QuaviNia.XTime.Shop.Exceptions
{
    public class DataAlreadyExistsErrorException : BusinessException
    {
        /// <param name="name">The thing that is stored already.</param>
        public DataAlreadyExistsErrorException(string name)
            : base("Shop:DataAlreadyExists", string.Format("The data named {0} already exists.", name))
        {
            WithData("name", name);
        }
    }
}
