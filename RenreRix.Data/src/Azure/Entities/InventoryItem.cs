/*
 * Maps a user's licence to a table row. Each new item gets a GUID RowKey, and
 * InventoryRepository.InsertAsync sets PartitionKey from UserId. The overrides let
 * EnumToStringPropertyConverter work on the property dictionary after the base mapping.
 */
using System;
using System.Collections.Generic;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Table;
using RenreRix.Data.Entities;

namespace RenreRix.Data.Azure.Entities
{
    /// <summary>
    /// The licence a user holds. Dates not set default to DefaultLicenseExpiry, which the table
    /// service can store.
    /// </summary>
    public class InventoryItem : TableEntity
    {
        /// <summary>
        /// The Unix epoch in UTC.
        /// </summary>
        public static DateTime DefaultLicenseExpiry { get; } = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public InventoryItem()
        {
            // A new GUID per item keeps row keys distinct when one user holds several items in the
            // same partition.
            RowKey = Guid.NewGuid().ToString();
        }

        public string AuthorEmail { get; set; }

        public string AuthorUserId { get; set; }

        public string UserId { get; set; }

        public string EmailAddress { get; set; }

        [EnumToStringPropertyConverter]
        public LicenseType LicenseType { get; set; }

        /// <summary>
        /// Both dates start at the epoch, not DateTime.MinValue, unless a value is assigned.
        /// </summary>
        public DateTime ExpiryDate { get; set; } = DefaultLicenseExpiry;

        public string TransactionId { get; set; }

        public string ProductId { get; set; }

        public DateTime PuchaseTime { get; set; } = DefaultLicenseExpiry;

        public string OriginalPurchaseDateInMs { get; set; }

        public string Comment { get; set; }

        /// <summary>
        /// The base read runs first, so the converter sees the already filled entity and its
        /// dictionary.
        /// </summary>
        public override void ReadEntity(IDictionary<string, EntityProperty> properties, OperationContext operationContext)
        {
            base.ReadEntity(properties, operationContext);
            EnumToStringPropertyConverter.Deserialize(this, properties);
        }

        /// <summary>
        /// Serialize works on the dictionary the base produced, and that same dictionary is what is
        /// returned for the write.
        /// </summary>
        public override IDictionary<string, EntityProperty> WriteEntity(OperationContext operationContext)
        {
            var results = base.WriteEntity(operationContext);
            EnumToStringPropertyConverter.Serialize(this, results);
            return results;
        }
    }
}
