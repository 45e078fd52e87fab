/*
 * Contract for the receipt table repository. It covers checks on transaction ids, registering an
 * in-app billing purchase with its transaction details, product name, email and user, and a
 * per-user receipt query.
 */
using Ixdetix.Data.Azure;
using RenreRix.Data.Azure.Entities;
using RenreRix.Data.RemoteServices.Models.StoreModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RenreRix.Data.Azure
{
    public interface IReceiptTableRepository : ITableRepository<Receipt>, ITableReadonlyRepository<Receipt>
    {
        bool TransactionIdExists(string transactionId);

        Task<bool> IsNewPurchaseAsync(string transactionId);

        Task<bool> RegisterPurchaseAsync(InAppBillingPurchase purchase, ITransaction details, string productName, string email, string userId);

        Task<IEnumerable<Receipt>> GetForUserAsync(string userId);
    }
}
