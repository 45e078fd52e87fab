/*
 * Combines an inventory record with its transaction history and receipts, and derives from the
 * record whether a license is currently active and a readable status line.
 */
using System;
using System.Collections.Generic;
using RenreRix.Data.Azure.Entities;
using RenreRix.Data.RemoteServices.Models.StoreModels;

namespace RenreRix.Data.RemoteServices.Models
{
    public class InventoryAndHistory : StoreModelBase
    {
        public InventoryItem TableData { get; set; }

        public IEnumerable<TransactionHistory> TransactionHistory { get; set; } = new List<TransactionHistory>();

        /// <summary>
        /// Active only when a license type is set and the server time in Unix seconds is still
        /// before the expiry date converted to Unix seconds.
        /// </summary>
        public bool HasLicense => TableData.LicenseType != Entities.LicenseType.None && ServerTimeSec < new DateTimeOffset(TableData.ExpiryDate).ToUnixTimeSeconds();

        public IEnumerable<Receipt> Receipts { get; set; } = new List<Receipt>();

        public string GetLicenseStatusLabel()
        {
            // Uses the enum value's description when it has one and falls back to the enum name
            // otherwise.
            var licenseLabel = EnumExtensions.GetOrderedValueMapping<Entities.LicenseType>()[TableData.LicenseType]?.GetDescription()
                               ?? TableData.LicenseType.ToString();

            if (TableData.LicenseType != Entities.LicenseType.None)
            {
                return $"License type: {licenseLabel}, Valid until: {TableData.ExpiryDate.ToShortDateString()}";
            }

            return "No license";
        }
    }
}
