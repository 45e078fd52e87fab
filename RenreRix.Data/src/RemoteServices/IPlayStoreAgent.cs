/*
 * Gets Play Store results either from a JSON array or from a single InAppBillingPurchase. Both
 * overloads yield a PlayStoreResult.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RenreRix.Data.RemoteServices.Models.StoreModels;
using Newtonsoft.Json.Linq;

namespace RenreRix.Data.RemoteServices
{
    public interface IPlayStoreAgent
    {
        /// <summary>
        /// A settable map from a string key to a ProductKind.
        /// </summary>
        Dictionary<string, ProductKind> ProductsAndGroups { get; set; }
        Task<PlayStoreResult> GetReceiptsFromPlayStoreAsync(JArray jArray);
        Task<PlayStoreResult> GetReceiptsFromPlayStoreAsync(InAppBillingPurchase receipt);
    }
}
