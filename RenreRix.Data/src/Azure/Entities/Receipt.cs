/*
 * Holds one validated store purchase as a table row. ReceiptRepository.RegisterPurchaseAsync
 * builds it from the purchase and sets PartitionKey to the user id.
 */
using System;
using Microsoft.WindowsAzure.Storage.Table;

namespace RenreRix.Data.Azure.Entities
{
    /// <summary>
    /// A store purchase as validated; RowKey is the store's transaction or order id.
    /// </summary>
    public class Receipt : TableEntity
    {
        public string Platform { get; set; }

        public string UserId { get; set; }

        public string Email { get; set; }

        public string ProductName { get; set; }

        public string TransactionId { get; set; }

        /// <summary>
        /// Neither date has a default here, so an unset one stays DateTime.MinValue.
        /// </summary>
        public DateTime TransactionDateUtc { get; set; }

        public DateTime ExpiresUtc { get; set; }

        public string ProductId { get; set; }

        public bool AutoRenewing { get; set; }

        public string PurchaseToken { get; set; }

        public string State { get; set; }

        public string ConsumptionState { get; set; }

        public string Payload { get; set; }
    }
}
