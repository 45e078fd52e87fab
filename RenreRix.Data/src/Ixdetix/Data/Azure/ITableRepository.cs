using System.Threading.Tasks;

namespace Ixdetix.Data.Azure
{
    public interface ITableRepository<T>
    {
        Task InsertAsync(T entity);

        /// <summary>
        /// Replaces the stored row; the entity's ETag must match the stored one.
        /// </summary>
        Task UpdateAsync(T entity);
    }
}
