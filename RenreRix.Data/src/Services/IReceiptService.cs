/*
 * Handles receipt transactions for a user.
 */
using System;
using System.Threading.Tasks;
using RenreRix.Data.Azure.Entities;
using RenreRix.Data.Entities;
using RenreRix.Data.RemoteServices.Models;
using RenreRix.Data.RemoteServices.Models.StoreModels;

namespace RenreRix.Data.Services
{
    public interface IReceiptService : IDisposable
    {
        /// <summary>
        /// Lists and edits need admin id and email as well as the target user.
        /// </summary>
        Task<InventoryAndHistory> ListTransactionByUserIdAsync(string userId, string adminUserId, string adminEmail);
        Task ManualEditTransactionAsync(InventoryItem entity, string adminUserId, string adminEmail, string userId, string email);
        /// <summary>
        /// receiptType is nullable, so a confirmation can go through without a known receipt type.
        /// </summary>
        Task ConfirmTransactionAsync(InAppBillingPurchase receipt, PlatformType platform, ReceiptType? receiptType, string userId, string email);
    }
}
