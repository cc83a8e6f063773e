// Stand-in for Volo.Abp.Ddd.Domain (not served here): the module, entities, domain services and
// repositories, with the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Guids;
using Volo.Abp.Modularity;

namespace Volo.Abp.Domain
{
    public class AbpDddDomainModule : AbpModule
    {
    }
}

namespace Volo.Abp.Domain.Entities
{
    public abstract class Entity
    {
        public abstract object[] GetKeys();
    }

    public abstract class Entity<TKey> : Entity
    {
        public virtual TKey Id { get; protected set; } = default!;

        protected Entity()
        {
        }

        protected Entity(TKey id)
        {
            Id = id;
        }

        public override object[] GetKeys()
        {
            return new object[] { Id! };
        }
    }
}

namespace Volo.Abp.Domain.Services
{
    public abstract class DomainService : ITransientDependency
    {
        /// <summary>
        /// This stub always uses a fixed generator of random Guids, while ABP's DomainService
        /// resolves IGuidGenerator from the container.
        /// </summary>
        protected IGuidGenerator GuidGenerator { get; } = SimpleGuidGenerator.Instance;
    }
}

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository<TEntity> where TEntity : class
    {
        Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate);

        Task<TEntity?> FirstOrDefaultAsync(Expression<Func<TEntity, bool>> predicate);

        Task DeleteAsync(Expression<Func<TEntity, bool>> predicate);

        Task<TEntity> InsertAsync(TEntity entity);
    }
}
