/*
 * Copies an in-app billing plugin purchase, field by field, into the app's own store-model
 * purchase DTO.
 */
using RenreRix.Data.RemoteServices.Models.StoreModels;

namespace RenreRix.UI.Extensions
{
    public static class ModelExtensions
    {
        public static InAppBillingPurchase CreateDto(this Plugin.InAppBilling.Abstractions.InAppBillingPurchase purchase)
        {
            // A null purchase maps to null instead of throwing.
            if (purchase == null)
            {
                return null;
            }
            // State and ConsumptionState are cast by their numeric values, so each pair of enums
            // must keep matching underlying values.
            return new InAppBillingPurchase()
            {
                Id = purchase.Id,
                TransactionDateUtc = purchase.TransactionDateUtc,
                ProductId = purchase.ProductId,
                AutoRenewing = purchase.AutoRenewing,
                PurchaseToken = purchase.PurchaseToken,
                State = (PurchaseState)purchase.State,
                ConsumptionState = (ConsumptionState)purchase.ConsumptionState,
                Payload = purchase.Payload
            };
        }
    }
}
