// Stand-in for Volo.Abp.EntityFrameworkCore (not served here): a repository over an EF Core
// DbContext. There is no unit of work, so each change is saved at once.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Repositories;

namespace Volo.Abp.EntityFrameworkCore
{
    public abstract class EfCoreRepository<TDbContext, TEntity> : IRepository<TEntity>, ITransientDependency
        where TDbContext : DbContext
        where TEntity : class
    {
        protected TDbContext DbContext { get; }

        protected DbSet<TEntity> DbSet => DbContext.Set<TEntity>();

        protected EfCoreRepository(TDbContext dbContext)
        {
            DbContext = dbContext;
        }

        public Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate)
        {
            return DbSet.Where(predicate).ToListAsync();
        }

        public Task<TEntity?> FirstOrDefaultAsync(Expression<Func<TEntity, bool>> predicate)
        {
            return DbSet.FirstOrDefaultAsync(predicate);
        }

        public async Task DeleteAsync(Expression<Func<TEntity, bool>> predicate)
        {
            DbSet.RemoveRange(await DbSet.Where(predicate).ToListAsync());
            await DbContext.SaveChangesAsync();
        }

        public async Task<TEntity> InsertAsync(TEntity entity)
        {
            await DbSet.AddAsync(entity);
            // This stub saves on every insert and delete, while ABP's repository saves only when
            // autoSave is set or its unit of work completes.
            await DbContext.SaveChangesAsync();
            return entity;
        }
    }
}
