/*
 * Exchanges purchase receipts with the remote service. Every call answers with an
 * InventoryAndHistory.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Ixdetix.Data.RemoteServices;
using RenreRix.Data.RemoteServices.Models;
using RenreRix.Data.RemoteServices.Models.StoreModels;

namespace RenreRix.Data.RemoteServices
{
    public interface IReceiptRemoteService : IRemoteService
    {
        Task<InventoryAndHistory> GetInventoryAsync(CancellationToken cancellationToken = default);
        /// <summary>
        /// The batch overload sends many receipts in one call. Its single-receipt sibling takes
        /// exactly one, and both return the same result type.
        /// </summary>
        Task<InventoryAndHistory> SendPurchasedItemsAsync(IEnumerable<InAppBillingPurchase> receipts, CancellationToken cancellationToken = default);
        Task<InventoryAndHistory> SendPurchasedItemAsync(InAppBillingPurchase receipt, CancellationToken cancellationToken = default);

    }
}
