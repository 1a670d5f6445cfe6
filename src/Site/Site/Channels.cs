using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Site.Site
{
    /// <summary>
    /// The Site module's Channels, with the members the Shop module reads.
    /// </summary>
    public class Channels : AggregateRoot<Guid>
    {
        public virtual string Code { get; set; }

        protected Channels()
        {
        }

        public Channels(Guid id, string code) : base(id)
        {
            Code = code;
        }
    }
}
