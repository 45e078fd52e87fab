using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Ixdetix.Data;
using Ixdetix.Data.EF;
using Microsoft.EntityFrameworkCore;
using RenreRix.Data.Contexts;
using RenreRix.Data.Entities;

namespace RenreRix.Data.Repositories
{
    /// <summary>
    /// Base of the entity repositories: new rows get a GUID Id, every save stamps UpdatedAt, and a
    /// merge matches an existing row by the business key the subclass gives.
    /// </summary>
    public abstract class ExRepository<TEntity> : Repository<TEntity>, IFilterableRepository<TEntity>, IMergeRepository<TEntity>
        where TEntity : BaseEntity
    {
        protected ExRepository(SqliteDbContext context) : base(context) { }

        protected SqliteDbContext Context => (SqliteDbContext)context;

        /// <summary>
        /// Matches the stored row that stands for the same thing as entity.
        /// </summary>
        protected abstract Expression<Func<TEntity, bool>> MergeKey(TEntity entity);

        public override Task InsertAsync(TEntity entity)
        {
            entity.Id ??= Guid.NewGuid().ToString();
            entity.UpdatedAt = DateTime.UtcNow;
            return base.InsertAsync(entity);
        }

        public override Task UpdateAsync(TEntity entityToUpdate)
        {
            entityToUpdate.UpdatedAt = DateTime.UtcNow;
            return base.UpdateAsync(entityToUpdate);
        }

        public Task<TEntity> GetMergableEntityAsync(TEntity entity)
        {
            return dbSet.AsNoTracking().FirstOrDefaultAsync(MergeKey(entity));
        }

        /// <summary>
        /// Returns true when the entity was inserted as new, false when it updated the matching row
        /// (whose Id it takes).
        /// </summary>
        public async Task<bool> MergeAsync(TEntity entity)
        {
            var existing = await GetMergableEntityAsync(entity).ConfigureAwait(false);
            if (existing == null)
            {
                await InsertAsync(entity).ConfigureAwait(false);
                return true;
            }

            entity.Id = existing.Id;
            await UpdateAsync(entity).ConfigureAwait(false);
            return false;
        }

        /// <summary>
        /// Puts the stored values back into entity.
        /// </summary>
        public async Task Revert(TEntity entity)
        {
            var entry = context.Entry(entity);
            await entry.ReloadAsync().ConfigureAwait(false);
            entry.State = EntityState.Detached;
        }

        public async Task<IEnumerable<string>> GetPropertyValuesAsync(string propertyName)
        {
            return await dbSet.Select(x => EF.Property<string>(x, propertyName)).Where(x => x != null && x != "").Distinct().ToListAsync().ConfigureAwait(false);
        }

        public async Task<IEnumerable<TEntity>> FilterAsync(string filterText, int skip, int take, CancellationToken cancellationToken = default)
        {
            var properties = typeof(TEntity).GetProperties().Where(x => x.PropertyType == typeof(string) && x.CanWrite).ToList();
            var entities = await dbSet.AsNoTracking().ToListAsync(cancellationToken).ConfigureAwait(false);
            return entities.Where(e => string.IsNullOrEmpty(filterText) || properties.Any(p => (p.GetValue(e) as string)?.Contains(filterText, StringComparison.CurrentCultureIgnoreCase) == true))
                .Skip(skip).Take(take).ToList();
        }
    }
}
