using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Site.Site
{
    /// <summary>
    /// The Site module's Sites, with the members the Shop module reads.
    /// </summary>
    public class Sites : AggregateRoot<Guid>
    {
        public virtual string Code { get; set; }

        protected Sites()
        {
        }

        public Sites(Guid id, string code) : base(id)
        {
            Code = code;
        }
    }
}
