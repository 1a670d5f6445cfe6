using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Site.Common
{
    /// <summary>
    /// The Site module's LogisticsCompanies, with the members the Shop module reads.
    /// </summary>
    public class LogisticsCompanies : AggregateRoot<Guid>
    {
        public virtual string Name { get; set; }

        protected LogisticsCompanies()
        {
        }

        public LogisticsCompanies(Guid id, string name) : base(id)
        {
            Name = name;
        }
    }
}
