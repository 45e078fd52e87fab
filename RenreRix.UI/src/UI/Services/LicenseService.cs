/*
 * Decides whether the user holds a license by combining the store with the remote receipt service.
 * Any active subscription found by the billing service is sent to the receipt service first, then
 * the remote inventory is read and its HasLicense flag decides the result. The returned tuple
 * carries the purchase DTO, the inventory and that flag.
 */
using RenreRix.Data.RemoteServices;
using RenreRix.Data.RemoteServices.Models;
using RenreRix.UI.Extensions;
using RenreRix.UI.Services.Interfaces;
using System;
using System.Threading.Tasks;

namespace RenreRix.UI.Services
{
    public class LicenseService : ILicenseService
    {
        protected readonly IBillingService billingService;
        private readonly IReceiptRemoteService receiptRemoteService;

        public LicenseService(IBillingService billingService, IReceiptRemoteService receiptRemoteService)
        {
            this.billingService = billingService;
            this.receiptRemoteService = receiptRemoteService;
        }

        public async Task<(Data.RemoteServices.Models.StoreModels.InAppBillingPurchase purchase, InventoryAndHistory inventoryAndHistory, bool hasLicense)> CheckLicenseAsync()
        {
            var purchase = await billingService.GetActiveSubsciption()
                .ConfigureAwait(false);
            var purchaseDto = purchase.CreateDto();

            if (purchase != null)
            {
                await receiptRemoteService.SendPurchasedItemAsync(purchaseDto)
                .ConfigureAwait(false);

                // The inventory is read only after the send has finished, with a further 250 ms
                // gap between the two remote calls.
                await Task.Delay(250).ConfigureAwait(false);
            }
            var inventoryAndHistory = await receiptRemoteService.GetInventoryAsync()
                .ConfigureAwait(false);

            // A null inventory counts as no license.
            bool hasLicense = inventoryAndHistory?.HasLicense ?? false;

            return (purchaseDto, inventoryAndHistory, hasLicense);
        }
    }
}
