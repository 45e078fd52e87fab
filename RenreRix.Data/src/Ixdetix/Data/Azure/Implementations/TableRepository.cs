/*
 * Base class for repositories over one named Azure table: writes go through single table
 * operations, and reads page through query segments. The table is fetched from ITableStorage on
 * each call, so the first use creates it. Subclasses build typed queries with
 * QueryByPartitionAsync and QueryAsync.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.Storage.Table;

namespace Ixdetix.Data.Azure.Implementations
{
    /// <summary>
    /// Base of the repositories over one table.
    /// </summary>
    public abstract class TableRepository<T> : ITableRepository<T>, ITableReadonlyRepository<T> where T : class, ITableEntity, new()
    {
        private readonly ITableStorage storage;
        private readonly string tableName;

        protected TableRepository(ITableStorage storage, string tableName)
        {
            this.storage = storage;
            this.tableName = tableName;
        }

        public virtual async Task InsertAsync(T entity)
        {
            await ExecuteAsync(TableOperation.Insert(entity)).ConfigureAwait(false);
        }

        public virtual async Task UpdateAsync(T entity)
        {
            await ExecuteAsync(TableOperation.Replace(entity)).ConfigureAwait(false);
        }

        public async Task<IEnumerable<T>> GetItemsAsync(int skip, int take, bool descending)
        {
            // Reads every row of the table and then orders and pages it in memory, so the cost
            // grows with the table size, not with take.
            var items = await QueryAsync(new TableQuery<T>()).ConfigureAwait(false);
            var ordered = descending ? items.OrderByDescending(x => x.Timestamp) : items.OrderBy(x => x.Timestamp);

            // For example, skip 20 and take 10 return the 21st to 30th rows by Timestamp; ToList
            // fixes the result before it is returned.
            return ordered.Skip(skip).Take(take).ToList();
        }

        protected async Task<TableResult> ExecuteAsync(TableOperation operation)
        {
            var table = await storage.GetTableAsync(tableName).ConfigureAwait(false);

            return await table.ExecuteAsync(operation).ConfigureAwait(false);
        }

        protected Task<List<T>> QueryByPartitionAsync(string partitionKey)
        {
            // Filters on the server by PartitionKey equality; the result is an empty list when no
            // row matches.
            return QueryAsync(new TableQuery<T>().Where(TableQuery.GenerateFilterCondition(nameof(ITableEntity.PartitionKey), QueryComparisons.Equal, partitionKey)));
        }

        protected async Task<List<T>> QueryAsync(TableQuery<T> query)
        {
            var table = await storage.GetTableAsync(tableName).ConfigureAwait(false);
            var result = new List<T>();
            TableContinuationToken token = null;

            // Storage returns results in segments, so the loop runs until no continuation token is
            // left and all matching rows are gathered.
            do
            {
                var segment = await table.ExecuteQuerySegmentedAsync(query, token).ConfigureAwait(false);
                result.AddRange(segment.Results);
                token = segment.ContinuationToken;
            }
            while (token != null);

            return result;
        }
    }
}
