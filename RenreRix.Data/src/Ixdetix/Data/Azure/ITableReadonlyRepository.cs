using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ixdetix.Data.Azure
{
    public interface ITableReadonlyRepository<T>
    {
        /// <summary>
        /// A page of the whole table ordered by Timestamp, newest first when descending is set.
        /// </summary>
        Task<IEnumerable<T>> GetItemsAsync(int skip, int take, bool descending);
    }
}
