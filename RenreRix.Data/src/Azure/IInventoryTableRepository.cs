/*
 * Inventory item table repository that adds a per-user query and a cleanup of one user's
 * transactions to the generic table operations.
 */
using Ixdetix.Data.Azure;
using RenreRix.Data.Azure.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RenreRix.Data.Azure
{
    public interface IInventoryTableRepository : ITableRepository<InventoryItem>, ITableReadonlyRepository<InventoryItem>
    {
        Task CleanUpAllTransactionsByUserAsync(string userId);

        Task<IEnumerable<InventoryItem>> GetForUserAsync(string userId);
    }
}
