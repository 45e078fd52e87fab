/*
 * Binds a Google Play one-off product purchase and presents it through ITransaction. The JSON
 * carries no expiry, so ExpiresDate defaults to DateTime.MaxValue. Quantity defaults to 1 when the
 * field is absent.
 */
using System;
using RenreRix.Data.Entities;
using Newtonsoft.Json;

namespace RenreRix.Data.RemoteServices.Models.StoreModels
{
    /// <summary>
    /// Google Play's answer for a one-off product purchase; such a product does not expire.
    /// </summary>
    public class PlayProductTransatcion : ITransaction
    {
        [JsonProperty("orderId")]
        public string OrderId { get; set; }

        [JsonProperty("purchaseTimeMillis")]
        public long PurchaseTimeMillis { get; set; }

        [JsonProperty("quantity")]
        public int Quantity { get; set; } = 1;

        /// <summary>
        /// Has no JsonProperty, so it binds only a JSON field of that name; otherwise it is set
        /// through StoreProductOrSkuId.
        /// </summary>
        public string StoreProductId { get; set; }

        [JsonIgnore]
        public DateTime ExpiresDate { get; set; } = DateTime.MaxValue;

        /// <summary>
        /// For example, 60000 gives one minute past the epoch, in UTC.
        /// </summary>
        [JsonIgnore]
        public DateTime PurchaseDate => DateTimeOffset.FromUnixTimeMilliseconds(PurchaseTimeMillis).UtcDateTime;

        [JsonIgnore]
        public string TransactionOrOrderId => OrderId;

        [JsonIgnore]
        public string StoreProductOrSkuId { get => StoreProductId; set => StoreProductId = value; }

        [JsonIgnore]
        public PlatformType PlatformType { get; set; } = PlatformType.Android;
    }
}
