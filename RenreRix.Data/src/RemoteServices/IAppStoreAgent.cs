/*
 * Gets App Store results either from a JSON array or from a single InAppBillingPurchase. Both
 * overloads yield an AppStoreResult.
 */
using System.Threading.Tasks;
using RenreRix.Data.RemoteServices.Models.StoreModels;
using Newtonsoft.Json.Linq;

namespace RenreRix.Data.RemoteServices
{
    public interface IAppStoreAgent
    {
        Task<AppStoreResult> GetReceiptsFromAppStoreAsync(JArray jArray);
        Task<AppStoreResult> GetReceiptsFromAppStoreAsync(InAppBillingPurchase receipt);
    }
}
