namespace RenreRix.Data.RemoteServices.Models.StoreModels
{
    /// <summary>
    /// https://docs.microsoft.com/en-us/dotnet/api/xamarin.storekit.skpaymenttransactionstate?view=xamarin-ios-sdk-12
    /// </summary>
    public enum PurchaseState
    {
        /// <summary>
        /// The receipt is Valid
        /// </summary>
        Purchased = 0,

        /// <summary>
        /// The payment was Canceled by the Customer
        /// </summary>
        Canceled,

        /// <summary>
        /// The refund was started
        /// </summary>
        Refunded,

        /// <summary>
        /// Received By the Store and being processed
        /// </summary>
        Purchasing,

        /// <summary>
        /// The Transaction Failed
        /// </summary>
        Failed,

        /// <summary>
        /// Transaction was Restored
        /// </summary>
        Restored,

        /// <summary>
        /// The Transaction was deferred.
        /// </summary>
        Deferred,

        /// <summary>
        /// The user started a one week first trial.
        /// </summary>
        FreeTrial,

        /// <summary>
        /// The purchase started but it's not complete
        /// </summary>
        PaymentPending,

        /// <summary>
        /// Some Unknown State 
        /// </summary>
        Unknown
    }
}
