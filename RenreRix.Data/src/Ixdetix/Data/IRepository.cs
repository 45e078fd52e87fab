/*
 * Generic asynchronous repository contract: filtered and ordered reads, lookup by key, and insert,
 * update and delete of one entity at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Ixdetix.Data
{
    public interface IRepository<TEntity> : IDisposable
        where TEntity : class
    {
        /// <summary>
        /// includeProperties is a comma-separated list of navigation properties to load.
        /// </summary>
        Task<IEnumerable<TEntity>> GetAsync(Expression<Func<TEntity, bool>> filter = null, Func<IQueryable<TEntity>, IOrderedQueryable<TEntity>> orderBy = null, string includeProperties = "");
        /// <summary>
        /// The EF implementation returns null when no row has that key.
        /// </summary>
        Task<TEntity> GetByIdAsync(object id);
        Task InsertAsync(TEntity entity);
        Task UpdateAsync(TEntity entityToUpdate);
        Task DeleteAsync(TEntity entityToDelete);
    }
}
