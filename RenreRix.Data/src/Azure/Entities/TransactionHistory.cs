/*
 * Records one licence change as a table row under a new GUID RowKey.
 * TransactionHistoryRepository.InsertAsync puts it in the user's partition. Both LicenseType
 * members carry EnumToStringPropertyConverter, and the overrides pass the property dictionary to
 * it after the base read or write.
 */
using System;
using System.Collections.Generic;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Table;
using RenreRix.Data.Entities;

namespace RenreRix.Data.Azure.Entities
{
    /// <summary>
    /// One licence change of a user: the old and new licence, and who made the change.
    /// </summary>
    public class TransactionHistory : TableEntity
    {
        public TransactionHistory()
        {
            // Each change gets its own GUID, so many changes for the same user never share a row
            // key.
            RowKey = Guid.NewGuid().ToString();
        }

        public string UserId { get; set; }

        public string ModifiedByUserId { get; set; }

        public string ModifiedByEmail { get; set; }

        [EnumToStringPropertyConverter]
        public LicenseType LicenseTypeNew { get; set; }

        [EnumToStringPropertyConverter]
        public LicenseType LicenseTypeOld { get; set; }

        /// <summary>
        /// Unlike InventoryItem's dates, these have no default and stay DateTime.MinValue unless
        /// set.
        /// </summary>
        public DateTime LicenseValidToNew { get; set; }

        public DateTime LicenseValidToOld { get; set; }

        /// <summary>
        /// Deserialize runs after the base read, on the values it loaded.
        /// </summary>
        public override void ReadEntity(IDictionary<string, EntityProperty> properties, OperationContext operationContext)
        {
            base.ReadEntity(properties, operationContext);
            EnumToStringPropertyConverter.Deserialize(this, properties);
        }

        /// <summary>
        /// Serialize edits the dictionary the base built; that dictionary is returned.
        /// </summary>
        public override IDictionary<string, EntityProperty> WriteEntity(OperationContext operationContext)
        {
            var results = base.WriteEntity(operationContext);
            EnumToStringPropertyConverter.Serialize(this, results);
            return results;
        }
    }
}
