/*
 * Stores InventoryItem rows in the Inventory table. InsertAsync copies UserId into PartitionKey,
 * which is the key GetForUserAsync and CleanUpAllTransactionsByUserAsync query on, so a user's
 * items are found together.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixdetix.Data.Azure;
using Ixdetix.Data.Azure.Implementations;
using Microsoft.WindowsAzure.Storage.Table;
using RenreRix.Data.Azure.Entities;

namespace RenreRix.Data.Azure
{
    /// <summary>
    /// Inventory rows are partitioned by user id.
    /// </summary>
    public class InventoryRepository : TableRepository<InventoryItem>, IInventoryTableRepository
    {
        public InventoryRepository(ITableStorage storage) : base(storage, "Inventory") { }

        public override Task InsertAsync(InventoryItem entity)
        {
            entity.PartitionKey = entity.UserId;

            return base.InsertAsync(entity);
        }

        public async Task CleanUpAllTransactionsByUserAsync(string userId)
        {
            // Deletes the rows one at a time, each awaited before the next; an empty partition
            // deletes nothing.
            foreach (var item in await QueryByPartitionAsync(userId).ConfigureAwait(false))
            {
                await ExecuteAsync(TableOperation.Delete(item)).ConfigureAwait(false);
            }
        }

        public async Task<IEnumerable<InventoryItem>> GetForUserAsync(string userId)
        {
            return await QueryByPartitionAsync(userId).ConfigureAwait(false);
        }
    }
}
