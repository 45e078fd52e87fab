// Stand-in for Plugin.InAppBilling 2.x: a store that answers unpaid. It connects, lists no products and holds no
// purchases, and a purchase attempt fails; only a test's own call (AddPurchaseForTest) may put a purchase there.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Plugin.InAppBilling.Abstractions;

[assembly: InternalsVisibleTo("RenreRix.Tests")]

namespace Plugin.InAppBilling
{
    public static class CrossInAppBilling
    {
        public static bool IsSupported => true;

        public static IInAppBilling Current { get; } = new InAppBillingImplementation();
    }

    public class InAppBillingImplementation : IInAppBilling
    {
        private readonly List<(ItemType type, InAppBillingPurchase purchase)> purchases = new List<(ItemType, InAppBillingPurchase)>();

        internal void AddPurchaseForTest(ItemType itemType, InAppBillingPurchase purchase) => purchases.Add((itemType, purchase));

        public Task<bool> ConnectAsync(ItemType itemType = ItemType.InAppPurchase) => Task.FromResult(true);

        public Task DisconnectAsync() => Task.CompletedTask;

        public Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds) =>
            Task.FromResult(Enumerable.Empty<InAppBillingProduct>());

        public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType) =>
            Task.FromResult(purchases.Where(p => p.type == itemType).Select(p => p.purchase).ToList().AsEnumerable());

        /// <summary>
        /// The exception is thrown at the call itself, not from a faulted task as the plugin's
        /// async PurchaseAsync gives. Code that starts the call before entering its try block
        /// therefore sees the failure too early.
        /// </summary>
        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string payload) =>
            throw new InAppBillingPurchaseException(PurchaseError.BillingUnavailable, "Billing is not available on this device.");
    }
}

namespace Plugin.InAppBilling.Abstractions
{
    public interface IInAppBilling
    {
        Task<bool> ConnectAsync(ItemType itemType = ItemType.InAppPurchase);
        Task DisconnectAsync();
        Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds);
        Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType);
        Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string payload);
    }

    public enum ItemType
    {
        InAppPurchase,
        Subscription,
    }

    public enum PurchaseState
    {
        Purchased,
        Canceled,
        Refunded,
        Purchasing,
        Failed,
        Restored,
        Deferred,
        FreeTrial,
        PaymentPending,
        Unknown,
    }

    public enum ConsumptionState
    {
        NoYetConsumed,
        Consumed,
    }

    public enum PurchaseError
    {
        BillingUnavailable,
        ServiceUnavailable,
    }

    public class InAppBillingProduct
    {
        public string ProductId { get; set; }
    }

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

    public class InAppBillingPurchaseException : Exception
    {
        public InAppBillingPurchaseException(PurchaseError error) : this(error, error.ToString())
        {
        }

        public InAppBillingPurchaseException(PurchaseError error, string message) : base(message)
        {
            PurchaseError = error;
        }

        public PurchaseError PurchaseError { get; }
    }
}
