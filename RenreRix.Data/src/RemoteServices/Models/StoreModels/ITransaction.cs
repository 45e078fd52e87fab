/*
 * Defines a platform-neutral view of a store transaction, with every member marked JsonIgnore.
 */
using System;
using RenreRix.Data.Entities;
using Newtonsoft.Json;

namespace RenreRix.Data.RemoteServices.Models.StoreModels
{
    public interface ITransaction
    {
        /// <summary>
        /// ExpiresDate, StoreProductOrSkuId and PlatformType are settable. PurchaseDate,
        /// TransactionOrOrderId and Quantity are read-only.
        /// </summary>
        [JsonIgnore]
        DateTime ExpiresDate { get; set; }

        [JsonIgnore]
        DateTime PurchaseDate { get; }

        [JsonIgnore]
        string TransactionOrOrderId { get; }

        [JsonIgnore]
        string StoreProductOrSkuId { get; set; }

        [JsonIgnore]
        int Quantity { get; }

        [JsonIgnore]
        PlatformType PlatformType { get; set; }
    }
}
