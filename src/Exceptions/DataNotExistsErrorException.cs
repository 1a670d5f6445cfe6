using Volo.Abp;

namespace QuaviNia.XTime.Shop.Exceptions
{
    public class DataNotExistsErrorException : BusinessException
    {
        /// <param name="name">The thing that is missing: a name such as "site" or "channel".</param>
        public DataNotExistsErrorException(string name)
            : base("Shop:DataNotExists", string.Format("The data named {0} does not exist.", name))
        {
            WithData("name", name);
        }
    }
}
