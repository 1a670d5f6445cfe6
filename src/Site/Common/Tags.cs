using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Site.Common
{
    /// <summary>
    /// The Site module's Tags, with the members the Shop module reads.
    /// </summary>
    public class Tags : AggregateRoot<Guid>
    {
        protected Tags()
        {
        }

        public Tags(Guid id) : base(id)
        {
        }
    }
}
