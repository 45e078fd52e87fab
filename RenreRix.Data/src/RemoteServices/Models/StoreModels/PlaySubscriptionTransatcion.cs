/*
 * Binds a Google Play subscription answer and presents it through ITransaction. Start and expiry
 * milliseconds are mapped to UTC DateTime. Quantity is fixed at 1, and the platform defaults to
 * Android.
 */
using System;
using RenreRix.Data.Entities;
using Newtonsoft.Json;

namespace RenreRix.Data.RemoteServices.Models.StoreModels
{
    /// <summary>
    /// Google Play's answer for a subscription purchase; times are Unix milliseconds.
    /// </summary>
    public class PlaySubscriptionTransatcion : ITransaction
    {
        [JsonProperty("orderId")]
        public string OrderId { get; set; }

        [JsonProperty("startTimeMillis")]
        public long StartTimeMillis { get; set; }

        [JsonProperty("expiryTimeMillis")]
        public long ExpiryTimeMillis { get; set; }

        public string StoreProductId { get; set; }

        /// <summary>
        /// Alias of ExpiresDate, which is already UTC on read.
        /// </summary>
        [JsonIgnore]
        public DateTime ExpiresDateUTC => ExpiresDate;

        [JsonIgnore]
        public DateTime ExpiresDate
        {
            get => DateTimeOffset.FromUnixTimeMilliseconds(ExpiryTimeMillis).UtcDateTime;
            // DateTimeOffset shifts a Local or Unspecified value by the local offset before
            // storage; only a Utc value round-trips unchanged.
            set => ExpiryTimeMillis = new DateTimeOffset(value).ToUnixTimeMilliseconds();
        }

        [JsonIgnore]
        public DateTime PurchaseDate => DateTimeOffset.FromUnixTimeMilliseconds(StartTimeMillis).UtcDateTime;

        [JsonIgnore]
        public string TransactionOrOrderId => OrderId;

        [JsonIgnore]
        public string StoreProductOrSkuId { get => StoreProductId; set => StoreProductId = value; }

        /// <summary>
        /// Get-only and ignored by JSON, so a subscription always counts as a single unit.
        /// </summary>
        [JsonIgnore]
        public int Quantity => 1;

        [JsonIgnore]
        public PlatformType PlatformType { get; set; } = PlatformType.Android;
    }
}
