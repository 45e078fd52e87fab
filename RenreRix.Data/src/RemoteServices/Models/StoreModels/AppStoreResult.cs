/*
 * Collects verifyReceipt output; both collections start empty, so a new result can be appended to
 * without null checks.
 */
using System.Collections.Generic;

namespace RenreRix.Data.RemoteServices.Models.StoreModels
{
    public class AppStoreResult
    {
        public List<AppStoreTransaction> Transactions { get; set; } = new List<AppStoreTransaction>();

        public IEnumerable<AppStorePendingRenewalInfo> PendingRenewalInfo { get; set; } = new List<AppStorePendingRenewalInfo>();
    }
}
