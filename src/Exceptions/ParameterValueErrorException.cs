/*
 * ABP business exception with the code Shop:ParameterValueError; the given name appears in the
 * message and under the Data key "name".
 */
using Volo.Abp;

namespace QuaviNia.XTime.Shop.Exceptions
{
    public class ParameterValueErrorException : BusinessException
    {
        /// <param name="name">The parameter whose value is refused.</param>
        public ParameterValueErrorException(string name)
            : base("Shop:ParameterValueError", string.Format("The value of the parameter {0} is not valid.", name))
        {
            WithData("name", name);
        }
    }
}
