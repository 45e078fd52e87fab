/*
 * Adds merging to IExRepository for BaseEntity types. MergeAsync reports success as a bool.
 */
using System.Threading.Tasks;
using Ixdetix.Data.Entities;

namespace RenreRix.Data.Repositories
{
    public interface IMergeRepository<TEntity> : IExRepository<TEntity>
        where TEntity : BaseEntity
    {
        Task<bool> MergeAsync(TEntity entity);
        /// <summary>
        /// Finds the stored entity that matches the given one for merging.
        /// </summary>
        Task<TEntity> GetMergableEntityAsync(TEntity entity);
        Task Revert(TEntity entity);
    }
}
