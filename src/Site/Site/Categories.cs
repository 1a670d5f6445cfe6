using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Site.Site
{
    /// <summary>
    /// The Site module's Categories, with the members the Shop module reads.
    /// </summary>
    public class Categories : AggregateRoot<Guid>
    {
        public virtual string Code { get; set; }

        protected Categories()
        {
        }

        public Categories(Guid id, string code) : base(id)
        {
            Code = code;
        }
    }
}
