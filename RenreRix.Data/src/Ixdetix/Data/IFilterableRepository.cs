using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdetix.Data
{
    public interface IFilterableRepository<TEntity>
        where TEntity : class
    {
        /// <summary>
        /// Entities with filterText in any of their text properties (all when it is empty), one
        /// page of them.
        /// </summary>
        Task<IEnumerable<TEntity>> FilterAsync(string filterText, int skip, int take, CancellationToken cancellationToken = default);
    }
}
