// Stand-in for the repositories of Volo.Abp.Ddd.Domain, which NuGet here does not serve, with an
// in-memory implementation: it keeps what is inserted, updates and deletes it (soft delete for
// ISoftDelete), hides soft-deleted rows and answers queries with LINQ over what it holds. An insert
// stamps the creation time and the signed-in user as creator.
using System.Linq.Expressions;
using System.Reflection;
using System.Security.Claims;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Entities.Auditing;

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository
    {
    }

    public interface IRepository<TEntity> : IRepository where TEntity : class, IEntity
    {
        Task<TEntity> FindAsync(Expression<Func<TEntity, bool>> predicate, bool includeDetails = true, CancellationToken cancellationToken = default);

        Task<List<TEntity>> GetListAsync(bool includeDetails = false, CancellationToken cancellationToken = default);

        Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate, bool includeDetails = false, CancellationToken cancellationToken = default);

        Task<IQueryable<TEntity>> GetQueryableAsync();

        Task<TEntity> InsertAsync(TEntity entity, bool autoSave = false, CancellationToken cancellationToken = default);

        Task<TEntity> UpdateAsync(TEntity entity, bool autoSave = false, CancellationToken cancellationToken = default);

        Task UpdateManyAsync(IEnumerable<TEntity> entities, bool autoSave = false, CancellationToken cancellationToken = default);

        Task DeleteAsync(TEntity entity, bool autoSave = false, CancellationToken cancellationToken = default);
    }

    public interface IRepository<TEntity, TKey> : IRepository<TEntity> where TEntity : class, IEntity<TKey>
    {
        Task<TEntity> FindAsync(TKey id, bool includeDetails = true, CancellationToken cancellationToken = default);

        Task<TEntity> GetAsync(TKey id, bool includeDetails = true, CancellationToken cancellationToken = default);

        Task DeleteAsync(TKey id, bool autoSave = false, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Keeps the entities of one type in memory, one store for each application (a singleton).
    /// </summary>
    public abstract class MemoryRepository<TEntity> : IRepository<TEntity>, ISingletonDependency where TEntity : class, IEntity
    {
        private readonly List<TEntity> _items = new();

        private readonly object _lock = new();

        /// <summary>
        /// Only rows with IsDeleted set are hidden; rows are not filtered by tenant, unlike ABP,
        /// whose data filter also hides IMultiTenant rows of other tenants.
        /// </summary>
        protected List<TEntity> Visible()
        {
            lock (_lock)
            {
                return _items.Where(x => x is not ISoftDelete { IsDeleted: true }).ToList();
            }
        }

        /// <summary>
        /// The includeDetails, autoSave and cancellationToken arguments are ignored throughout this
        /// stub, unlike ABP, where includeDetails loads related details, autoSave saves at once and
        /// the token can cancel the call.
        /// </summary>
        public Task<TEntity> FindAsync(Expression<Func<TEntity, bool>> predicate, bool includeDetails = true, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(Visible().AsQueryable().FirstOrDefault(predicate));
        }

        public Task<List<TEntity>> GetListAsync(bool includeDetails = false, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(Visible());
        }

        public Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate, bool includeDetails = false, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(Visible().AsQueryable().Where(predicate).ToList());
        }

        /// <summary>
        /// Queries a copy taken now, so later inserts and deletes are not seen through it, unlike
        /// ABP, whose queryable runs against the store when enumerated.
        /// </summary>
        public Task<IQueryable<TEntity>> GetQueryableAsync()
        {
            return Task.FromResult(Visible().AsQueryable());
        }

        /// <summary>
        /// The id comes from Guid.NewGuid and the audit fields from DateTime.Now and
        /// Thread.CurrentPrincipal, where ABP uses its IGuidGenerator, clock and current user.
        /// </summary>
        public Task<TEntity> InsertAsync(TEntity entity, bool autoSave = false, CancellationToken cancellationToken = default)
        {
            if (entity is IEntity<Guid> { Id: var id } && id == Guid.Empty)
            {
                SetProperty(entity, nameof(IEntity<Guid>.Id), Guid.NewGuid());
            }
            if (entity is AuditedAggregateRoot<Guid> audited)
            {
                if (audited.CreationTime == default)
                {
                    audited.CreationTime = DateTime.Now;
                }
                // The creator is the signed-in user: the user id claim of the current principal.
                if (audited.CreatorId == null
                    && Guid.TryParse((Thread.CurrentPrincipal as ClaimsPrincipal)?.FindFirst(ClaimTypes.NameIdentifier)?.Value, out var userId))
                {
                    audited.CreatorId = userId;
                }
            }
            lock (_lock)
            {
                if (IndexOf(entity) >= 0)
                {
                    throw new AbpException($"An entity of type {typeof(TEntity).FullName} with the same keys is already stored.");
                }
                _items.Add(entity);
            }
            return Task.FromResult(entity);
        }

        public Task<TEntity> UpdateAsync(TEntity entity, bool autoSave = false, CancellationToken cancellationToken = default)
        {
            lock (_lock)
            {
                var index = IndexOf(entity);
                if (index < 0)
                {
                    throw new EntityNotFoundException(typeof(TEntity), string.Join(",", entity.GetKeys()));
                }
                _items[index] = entity;
            }
            return Task.FromResult(entity);
        }

        public async Task UpdateManyAsync(IEnumerable<TEntity> entities, bool autoSave = false, CancellationToken cancellationToken = default)
        {
            foreach (var entity in entities)
            {
                await UpdateAsync(entity, autoSave, cancellationToken);
            }
        }

        public Task DeleteAsync(TEntity entity, bool autoSave = false, CancellationToken cancellationToken = default)
        {
            lock (_lock)
            {
                var index = IndexOf(entity);
                if (index < 0)
                {
                    return Task.CompletedTask;
                }
                if (entity is ISoftDelete)
                {
                    SetProperty(_items[index], nameof(ISoftDelete.IsDeleted), true);
                }
                else
                {
                    _items.RemoveAt(index);
                }
            }
            return Task.CompletedTask;
        }

        private int IndexOf(TEntity entity)
        {
            var keys = entity.GetKeys();
            return _items.FindIndex(x => x.GetKeys().SequenceEqual(keys));
        }

        private static void SetProperty(TEntity entity, string name, object value)
        {
            entity.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)!.SetValue(entity, value);
        }
    }

    public abstract class MemoryRepository<TEntity, TKey> : MemoryRepository<TEntity>, IRepository<TEntity, TKey> where TEntity : class, IEntity<TKey>
    {
        public Task<TEntity> FindAsync(TKey id, bool includeDetails = true, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(Visible().FirstOrDefault(x => EqualityComparer<TKey>.Default.Equals(x.Id, id)));
        }

        public async Task<TEntity> GetAsync(TKey id, bool includeDetails = true, CancellationToken cancellationToken = default)
        {
            return await FindAsync(id, includeDetails, cancellationToken) ?? throw new EntityNotFoundException(typeof(TEntity), id);
        }

        public async Task DeleteAsync(TKey id, bool autoSave = false, CancellationToken cancellationToken = default)
        {
            var entity = await FindAsync(id, cancellationToken: cancellationToken);
            if (entity != null)
            {
                await DeleteAsync(entity, autoSave, cancellationToken);
            }
        }
    }
}
