using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Site.Common
{
    /// <summary>
    /// The Site module's Regions, with the members the Shop module reads.
    /// </summary>
    public class Regions : AggregateRoot<int>
    {
        public virtual string Name { get; set; }

        protected Regions()
        {
        }

        public Regions(int id, string name) : base(id)
        {
            Name = name;
        }
    }
}
