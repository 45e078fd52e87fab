/*
 * Each property binds one snake_case field by its JsonProperty name and keeps Apple's raw string,
 * with no conversion.
 */
using Newtonsoft.Json;

namespace RenreRix.Data.RemoteServices.Models.StoreModels
{
    /// <summary>
    /// An entry of pending_renewal_info in Apple's verifyReceipt answer.
    /// </summary>
    public class AppStorePendingRenewalInfo
    {
        /// <summary>
        /// Same JSON field name as AppStoreTransaction.OriginalTransactionId, so a renewal entry
        /// can be paired with its transactions.
        /// </summary>
        [JsonProperty("original_transaction_id")]
        public string OriginalTransactionId { get; set; }

        [JsonProperty("expiration_intent")]
        public string ExpirationIntent { get; set; }

        [JsonProperty("auto_renew_status")]
        public string AutoRenewStatus { get; set; }

        [JsonProperty("auto_renew_product_id")]
        public string AutoRenewProductId { get; set; }
    }
}
