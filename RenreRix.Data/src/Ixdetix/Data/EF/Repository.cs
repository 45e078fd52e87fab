/*
 * Generic Entity Framework repository over one DbSet of the DbContext it is given. Reads are
 * untracked; each write attaches the entity, saves all pending changes of the context and detaches
 * the entity again. Dispose disposes that context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace Ixdetix.Data.EF
{
    /// <summary>
    /// Entities are handed out untracked and attached only for the duration of a save, so the
    /// same context can save the same entity again.
    /// </summary>
    public abstract class Repository<TEntity> : IRepository<TEntity>
        where TEntity : class
    {
        protected DbContext context;
        protected DbSet<TEntity> dbSet;

        protected Repository(DbContext context)
        {
            this.context = context;
            dbSet = context.Set<TEntity>();
        }

        public virtual async Task<IEnumerable<TEntity>> GetAsync(Expression<Func<TEntity, bool>> filter = null, Func<IQueryable<TEntity>, IOrderedQueryable<TEntity>> orderBy = null, string includeProperties = "")
        {
            // The results stay unattached, so they can later be passed to Update without
            // conflicting with tracked copies.
            IQueryable<TEntity> query = dbSet.AsNoTracking();
            if (filter != null)
            {
                query = query.Where(filter);
            }

            // For example, "Parent, Children" yields Include("Parent") and then
            // Include("Children"); null or empty input includes nothing.
            foreach (var includeProperty in (includeProperties ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                query = query.Include(includeProperty);
            }

            // The ordering is applied last, after the filter and the includes.
            return await (orderBy != null ? orderBy(query) : query).ToListAsync().ConfigureAwait(false);
        }

        public virtual async Task<TEntity> GetByIdAsync(object id)
        {
            // FindAsync can return an already tracked instance without querying; a found entity is
            // detached before it is returned.
            var entity = await dbSet.FindAsync(id).ConfigureAwait(false);
            if (entity != null)
            {
                context.Entry(entity).State = EntityState.Detached;
            }

            return entity;
        }

        public virtual Task InsertAsync(TEntity entity)
        {
            dbSet.Add(entity);
            return SaveAsync(entity);
        }

        public virtual Task UpdateAsync(TEntity entityToUpdate)
        {
            dbSet.Update(entityToUpdate);
            return SaveAsync(entityToUpdate);
        }

        public virtual Task DeleteAsync(TEntity entityToDelete)
        {
            dbSet.Remove(entityToDelete);
            return SaveAsync(entityToDelete);
        }

        protected async Task SaveAsync(TEntity entity)
        {
            // SaveChangesAsync saves every pending change of the context, not just this entity.
            await context.SaveChangesAsync().ConfigureAwait(false);
            // Detaching after the save lets later reads and updates of the same key avoid
            // conflicts with a tracked instance.
            context.Entry(entity).State = EntityState.Detached;
        }

        public virtual void Dispose()
        {
            context.Dispose();
        }
    }
}
