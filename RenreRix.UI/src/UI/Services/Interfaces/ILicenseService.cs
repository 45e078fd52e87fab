using RenreRix.Data.RemoteServices.Models;
using RenreRix.Data.RemoteServices.Models.StoreModels;
using System.Threading.Tasks;

namespace RenreRix.UI.Services.Interfaces
{
    /// <summary>
    /// License service interface.
    /// </summary>
    public interface ILicenseService
    {
        /// <summary>
        /// Checks the device loclal permission for use of app.
        /// </summary>
        /// <returns>Permission object.</returns>
        Task<(InAppBillingPurchase purchase, InventoryAndHistory inventoryAndHistory, bool hasLicense)> CheckLicenseAsync();
    }
}
