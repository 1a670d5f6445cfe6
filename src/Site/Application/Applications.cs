using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Site.Application
{
    /// <summary>
    /// The Site module's Applications, with the members the Shop module reads.
    /// </summary>
    public class Applications : AggregateRoot<Guid>
    {
        public virtual string Code { get; set; }

        protected Applications()
        {
        }

        public Applications(Guid id, string code) : base(id)
        {
            Code = code;
        }
    }
}
