using Plugin.InAppBilling.Abstractions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RenreRix.UI.Services.Interfaces
{
    /// <summary>
    /// Store subscription operations, kept behind an interface.
    /// </summary>
    public interface IBillingService
    {
        /// <summary>
        /// Getting subscriptions.
        /// </summary>
        /// <returns></returns>
        Task<IEnumerable<InAppBillingProduct>> GetSubsciptionProducts();

        /// <summary>
        /// Createing subscriptions
        /// </summary>
        /// <param name="inAppBillingProduct">Product to subscribe to.</param>
        /// <returns></returns>
        Task<InAppBillingPurchase> Subscribe(InAppBillingProduct inAppBillingProduct);

        /// <summary>
        /// Getting active subscriptions.
        /// </summary>
        /// <returns></returns>
        Task<InAppBillingPurchase> GetActiveSubsciption();
    }
}
