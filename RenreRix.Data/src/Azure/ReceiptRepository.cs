/*
 * Stores Receipt rows in the Receipts table. RegisterPurchaseAsync builds the receipt from the
 * purchase and puts it in the user's partition. IsNewPurchaseAsync looks for a RowKey equal to the
 * transaction id, and TransactionIdExists gives the opposite answer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ixdetix.Data.Azure;
using Ixdetix.Data.Azure.Implementations;
using Microsoft.WindowsAzure.Storage.Table;
using RenreRix.Data.Azure.Entities;
using RenreRix.Data.RemoteServices.Models.StoreModels;

namespace RenreRix.Data.Azure
{
    /// <summary>
    /// Receipts are partitioned by user id; the RowKey is the store's transaction or order id.
    /// </summary>
    public class ReceiptRepository : TableRepository<Receipt>, IReceiptTableRepository
    {
        public ReceiptRepository(ITableStorage storage) : base(storage, "Receipts") { }

        public bool TransactionIdExists(string transactionId)
        {
            // Waits synchronously for the query and negates it, so an existing RowKey gives true.
            return !IsNewPurchaseAsync(transactionId).GetAwaiter().GetResult();
        }

        public async Task<bool> IsNewPurchaseAsync(string transactionId)
        {
            // The filter names no partition, so a transaction id already stored for any user
            // counts as known.
            var query = new TableQuery<Receipt>().Where(TableQuery.GenerateFilterCondition(nameof(Receipt.RowKey), QueryComparisons.Equal, transactionId));

            return !(await QueryAsync(query).ConfigureAwait(false)).Any();
        }

        public async Task<bool> RegisterPurchaseAsync(InAppBillingPurchase purchase, ITransaction details, string productName, string email, string userId)
        {
            var receipt = purchase.CreateTableEntity(details, userId, email, productName);
            receipt.PartitionKey = userId;
            await InsertAsync(receipt).ConfigureAwait(false);

            // Gives true once the insert completes; nothing here returns false, so a failed insert
            // shows up as an exception.
            return true;
        }

        public async Task<IEnumerable<Receipt>> GetForUserAsync(string userId)
        {
            return await QueryByPartitionAsync(userId).ConfigureAwait(false);
        }
    }
}
