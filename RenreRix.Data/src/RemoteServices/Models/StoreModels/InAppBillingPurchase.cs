using System;

namespace RenreRix.Data.RemoteServices.Models.StoreModels
{
    /// <summary>
    /// A store purchase as the app reports it to the server.
    /// </summary>
    public class InAppBillingPurchase
    {
        public string Id { get; set; }

        public DateTime TransactionDateUtc { get; set; }

        public string ProductId { get; set; }

        public bool AutoRenewing { get; set; }

        public string PurchaseToken { get; set; }

        public PurchaseState State { get; set; }

        public ConsumptionState ConsumptionState { get; set; }

        public string Payload { get; set; }
    }
}
