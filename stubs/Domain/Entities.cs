// Stand-in for the entity base classes of Volo.Abp.Ddd.Domain, which NuGet here does not serve.
// Only the members that the Shop module uses.
namespace Volo.Abp.Domain.Entities
{
    public interface IEntity
    {
        object[] GetKeys();
    }

    public interface IEntity<TKey> : IEntity
    {
        TKey Id { get; }
    }

    /// <summary>An entity whose keys are given by <see cref="GetKeys"/>.</summary>
    public abstract class Entity : IEntity
    {
        public abstract object[] GetKeys();
    }

    /// <summary>An entity with a single key named Id.</summary>
    public abstract class Entity<TKey> : Entity, IEntity<TKey>
    {
        public virtual TKey Id { get; protected set; }

        protected Entity()
        {
        }

        protected Entity(TKey id)
        {
            Id = id;
        }

        public override object[] GetKeys()
        {
            return new object[] { Id };
        }
    }

    public abstract class AggregateRoot<TKey> : Entity<TKey>
    {
        protected AggregateRoot()
        {
        }

        protected AggregateRoot(TKey id) : base(id)
        {
        }
    }

    /// <summary>Thrown by a repository's GetAsync when no entity has the given id.</summary>
    public class EntityNotFoundException : AbpException
    {
        public EntityNotFoundException(Type entityType, object id)
            : base($"There is no such an entity. Entity type: {entityType.FullName}, id: {id}")
        {
        }
    }
}

namespace Volo.Abp.Domain.Entities.Auditing
{
    /// <summary>Stand-in: an aggregate root with creation and modification audit fields.</summary>
    public abstract class AuditedAggregateRoot<TKey> : AggregateRoot<TKey>
    {
        public virtual DateTime CreationTime { get; set; }

        public virtual Guid? CreatorId { get; set; }

        public virtual DateTime? LastModificationTime { get; set; }

        protected AuditedAggregateRoot()
        {
        }

        protected AuditedAggregateRoot(TKey id) : base(id)
        {
        }
    }

    /// <summary>Stand-in: an audited aggregate root that is soft-deleted.</summary>
    public abstract class FullAuditedAggregateRoot<TKey> : AuditedAggregateRoot<TKey>, ISoftDelete
    {
        public virtual bool IsDeleted { get; set; }

        protected FullAuditedAggregateRoot()
        {
        }

        protected FullAuditedAggregateRoot(TKey id) : base(id)
        {
        }
    }
}
