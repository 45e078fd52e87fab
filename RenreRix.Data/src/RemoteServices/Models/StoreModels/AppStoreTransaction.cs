/*
 * Binds one in-app transaction from the verifyReceipt JSON and exposes it through ITransaction.
 * Dates are read by converting the millisecond strings to UTC DateTime, and ExpiresDate also
 * converts back when written. The JsonIgnore members are views over the bound fields and are never
 * serialized.
 */
using System;
using RenreRix.Data.Entities;
using Newtonsoft.Json;

namespace RenreRix.Data.RemoteServices.Models.StoreModels
{
    /// <summary>
    /// An in-app transaction of Apple's verifyReceipt answer; times are Unix milliseconds as text,
    /// and ExpiresDateMs is empty for products that do not expire.
    /// </summary>
    public class AppStoreTransaction : ITransaction
    {
        [JsonProperty("transaction_id")]
        public string TransactionId { get; set; }

        [JsonProperty("original_transaction_id")]
        public string OriginalTransactionId { get; set; }

        [JsonProperty("product_id")]
        public string StoreProductId { get; set; }

        [JsonProperty("quantity")]
        public int Quantity { get; set; }

        [JsonProperty("purchase_date_ms")]
        public string PurchaseDateMs { get; set; }

        [JsonProperty("original_purchase_date_ms")]
        public string OriginalPurchaseDateMs { get; set; }

        [JsonProperty("expires_date_ms")]
        public string ExpiresDateMs { get; set; }

        [JsonIgnore]
        public DateTime ExpiresDateUTC => ExpiresDate;

        [JsonIgnore]
        public DateTime ExpiresDate
        {
            // A missing, empty or non-numeric ExpiresDateMs parses as 0, so a non-expiring product
            // reads as the Unix epoch, not as DateTime.MaxValue.
            get => FromMs(ExpiresDateMs);
            // new DateTimeOffset(value) takes a Local or Unspecified value as local time, so only
            // a Utc value round-trips without an offset shift.
            set => ExpiresDateMs = new DateTimeOffset(value).ToUnixTimeMilliseconds().ToString();
        }

        [JsonIgnore]
        public DateTime PurchaseDate => FromMs(PurchaseDateMs);

        [JsonIgnore]
        public string TransactionOrOrderId => TransactionId;

        [JsonIgnore]
        public string StoreProductOrSkuId { get => StoreProductId; set => StoreProductId = value; }

        /// <summary>
        /// Not in the JSON; set by default so consumers of ITransaction can tell the store apart.
        /// </summary>
        [JsonIgnore]
        public PlatformType PlatformType { get; set; } = PlatformType.iOs;

        private static DateTime FromMs(string ms)
        {
            // A failed parse gives 0 instead of throwing; for example "1500" gives 1.5 seconds
            // after the epoch, in UTC.
            return DateTimeOffset.FromUnixTimeMilliseconds(long.TryParse(ms, out var value) ? value : 0).UtcDateTime;
        }
    }
}
