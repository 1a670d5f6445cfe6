/*
 * Declares the Guid-keyed Tags repository with an unchanged in-memory implementation.
 */
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Site.Common
{
    public interface ITagsRepository : IRepository<Tags, Guid>
    {
    }

    public class TagsRepository : MemoryRepository<Tags, Guid>, ITagsRepository
    {
    }
}
