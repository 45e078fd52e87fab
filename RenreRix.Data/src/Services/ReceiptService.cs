/*
 * Keeps a user's license inventory in line with store purchases and admin edits, and builds the
 * admin view of that inventory. ListTransactionByUserIdAsync reads the user's inventory row,
 * recent history and stored receipts, and builds an unsaved inventory item when no row exists.
 * ConfirmTransactionAsync routes a purchase by platform to the Android or iOS handler. Each
 * handler fetches store receipts, reads the current inventory row and then calls
 * CleanUpAllTransactionsByUserAsync. It then drops expired or already recorded transactions, logs
 * receipts and history, and inserts new items that carry the old row key. The inventory is read
 * before cleanup so its RowKey and old license values are still available.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RenreRix.Data.Azure;
using RenreRix.Data.Azure.Entities;
using RenreRix.Data.Entities;
using RenreRix.Data.Entities.Billing;
using RenreRix.Data.RemoteServices;
using RenreRix.Data.RemoteServices.Models;
using RenreRix.Data.RemoteServices.Models.StoreModels;
using RenreRix.Data.Repositories;
using Ixdetix.Data.Azure;
using Microsoft.Extensions.DependencyInjection;

namespace RenreRix.Data.Services {
    /// <summary>
    /// Collaborators are injected through the constructor and held in properties with private
    /// setters, so Dispose can release them.
    /// </summary>
    public class ReceiptService : IReceiptService, IDisposable {
        private readonly StoreConfiguration configuration;
        /// <summary>
        /// Set by Dispose(bool) so that a second call, or the finalizer after Dispose, does
        /// nothing.
        /// </summary>
        private bool disposed = false;

        public IPlayStoreAgent PlayStoreAgent { get; private set; }

        public IAppStoreAgent AppStoreAgent { get; private set; }

        public IProductRepository ProductRepository { get; private set; }

        public IReceiptTableRepository ReceiptRepository { get; private set; }

        public IInventoryTableRepository InventoryRepository { get; private set; }

        public ITransactionHistoryTableRepository TransactionHistoryRepository { get; private set; }

        public ReceiptService(
            IInventoryTableRepository inventoryRepository,
            ITransactionHistoryTableRepository transactionHistoryRepository,
            IReceiptTableRepository receiptRepository,
            IProductRepository productRepository,
            StoreConfiguration configuration,
            IAppStoreAgent appStoreAgent,
            IPlayStoreAgent playStoreAgent) {

            this.ReceiptRepository = receiptRepository;
            this.InventoryRepository = inventoryRepository;
            this.TransactionHistoryRepository = transactionHistoryRepository;
            this.ProductRepository = productRepository;
            this.configuration = configuration;
            this.AppStoreAgent = appStoreAgent;
            this.PlayStoreAgent = playStoreAgent;
        }

        /// <summary>
        /// adminUserId and adminEmail are used only when the user has no inventory row, to fill in
        /// the item built for display.
        /// </summary>
        public async Task<InventoryAndHistory> ListTransactionByUserIdAsync(string userId, string adminUserId, string adminEmail) {
            // A null result from the repository becomes an empty sequence, so FirstOrDefault
            // yields null instead of throwing.
            var inventoriesList = (await InventoryRepository.GetForUserAsync(userId).ConfigureAwait(false)) ?? Enumerable.Empty<InventoryItem>();
            // Only the first inventory row is shown; any further rows for the user are ignored.
            var inventory = inventoriesList?.ToList()?.FirstOrDefault();
            // Reads one page of history (start 0, size 100) and keeps only this user's entries, so
            // only entries inside that page can appear.
            var transactions = (await TransactionHistoryRepository.GetItemsAsync(0, 100, true)).Where(x => x.UserId == userId) ?? Enumerable.Empty<TransactionHistory>();
            // Newest first, so FirstOrDefault below picks the most recent change; ToList runs the
            // query once.
            transactions = transactions.OrderByDescending(x => x.Timestamp).ToList();
            var receipts = await ReceiptRepository.GetForUserAsync(userId);

            // The item built here is only returned for display and is never written to the
            // repository.
            if (inventory == null) {
                // The receipt with the latest expiry stands for the user's current purchase.
                var lastReceipt = receipts.OrderByDescending(x => x.ExpiresUtc).FirstOrDefault();
                var lastTransaction = transactions.FirstOrDefault();

                // Both are needed: the receipt supplies expiry, product and transaction id, and
                // the history entry supplies the license type through LicenseTypeNew.
                if (lastReceipt != null && lastTransaction != null) {
                    inventory = new InventoryItem() {
                        AuthorEmail = "system",
                        AuthorUserId = "system",
                        UserId = userId,
                        EmailAddress = adminEmail,
                        LicenseType = lastTransaction.LicenseTypeNew,
                        ExpiryDate = lastReceipt.ExpiresUtc.CreateForLicense(),
                        TransactionId = lastReceipt.TransactionId,
                        PuchaseTime = lastReceipt.TransactionDateUtc,
                        ProductId = lastReceipt.ProductId,
                        OriginalPurchaseDateInMs = lastReceipt.TransactionDateUtc.Millisecond.ToString(),
                        Timestamp = new DateTimeOffset(lastReceipt.TransactionDateUtc)
                    };
                }
                else {
                    // Without a receipt and a history entry, the result is an empty
                    // LicenseType.None item authored by the admin, with no UserId set.
                    inventory = new InventoryItem() {
                        AuthorEmail = adminEmail,
                        AuthorUserId = adminUserId,
                        LicenseType = LicenseType.None,
                        Comment = "edited by " + adminEmail
                    };
                }
            }

            var result = new InventoryAndHistory() {
                TableData = inventory,
                TransactionHistory = transactions,
                Receipts = receipts
            };

            return result;
        }

        /// <summary>
        /// entity supplies the new license type, expiry and comment; userId and email name the user
        /// being edited.
        /// </summary>
        public async Task ManualEditTransactionAsync(InventoryItem entity, string adminUserId, string adminEmail, string userId, string email) {
            // The existing row is read first so the history entry can record the old license and
            // expiry.
            var inventory = await GetInventoryForUserAsync(userId).ConfigureAwait(false);

            // History is written before the inventory change, so it stays recorded even if the
            // insert or update below throws.
            await LogTransactionHistoryAsync(entity.LicenseType, inventory?.LicenseType, entity.ExpiryDate, inventory?.ExpiryDate, userId, adminEmail, adminUserId).ConfigureAwait(false);

            // A user with no row gets a new one; otherwise the existing row is changed in place.
            if (inventory == null) {
                await InventoryRepository.InsertAsync(new InventoryItem() {
                    AuthorEmail = adminEmail,
                    AuthorUserId = adminUserId,
                    UserId = userId,
                    EmailAddress = email,
                    LicenseType = entity.LicenseType,
                    ExpiryDate = entity.ExpiryDate,
                    Comment = entity.Comment
                });
            }
            else {
                // Only author, license, expiry and comment are overwritten; UserId, EmailAddress
                // and RowKey keep their stored values.
                inventory.AuthorEmail = adminEmail;
                inventory.AuthorUserId = adminUserId;
                inventory.LicenseType = entity.LicenseType;
                inventory.ExpiryDate = entity.ExpiryDate;
                inventory.Comment = entity.Comment;

                await InventoryRepository.UpdateAsync(inventory);
            }
        }

        /// <summary>
        /// Platforms other than Android and iOS complete at once without touching any repository.
        /// </summary>
        public Task ConfirmTransactionAsync(InAppBillingPurchase purchase, PlatformType platform, ReceiptType? receiptType, string userId, string email) {
            switch (platform) {
                case PlatformType.Android:
                    return ExecuteAndroidReceipt(purchase, receiptType, userId, email);

                case PlatformType.iOs:
                    return ExecuteIosReceipt(purchase, receiptType, userId, email);

                default:
                    return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Calling this to insert entries from Android playstore receipts
        /// Checks for existing entries so that if the same receipt is loaded
        /// you won't get duplicate entries. 
        /// </summary>
        private async Task ExecuteAndroidReceipt(InAppBillingPurchase purchase, ReceiptType? receiptType, string userId, string email) {
            //load product, product groups, categories etc.
            //it's better to call this once per session and store the products locally
            PlayStoreAgent.ProductsAndGroups = ProductRepository.CreateProductAndProductTypeDictionary(PlatformType.Android);
            // The result holds two lists, SubscriptionTrans and ProductTrans, which are handled by
            // the receipt type below.
            var playStoreResult = await PlayStoreAgent.GetReceiptsFromPlayStoreAsync(purchase).ConfigureAwait(false);

            // Read before cleanup so the old RowKey, license and expiry are still available after
            // the user's entries are cleaned up.
            var inventory = await GetInventoryForUserAsync(userId).ConfigureAwait(false);

            // Cleanup runs for every receipt type, including a null receiptType, which then
            // inserts nothing afterwards.
            await InventoryRepository.CleanUpAllTransactionsByUserAsync(userId).ConfigureAwait(false);

            if (receiptType == ReceiptType.Subscription) {
                // Keeps only subscriptions whose UTC expiry is still in the future; one that
                // expired a minute ago is dropped.
                playStoreResult.SubscriptionTrans = playStoreResult.SubscriptionTrans.Where(x => x.ExpiresDateUTC > DateTime.UtcNow).ToList();
                // Drops order ids already stored as receipts, so loading the same receipt again
                // adds no duplicate entries.
                playStoreResult.SubscriptionTrans = playStoreResult.SubscriptionTrans.Where(x => !ReceiptRepository.TransactionIdExists(x.OrderId)).ToList();
                var inventoryItemsToAdd = new List<InventoryItem>();

                foreach (var transaction in playStoreResult.SubscriptionTrans) {
                    // The receipt is logged for every remaining transaction, even when the product
                    // lookup below finds nothing.
                    await LogReceiptAsync(purchase, transaction, "IAP purchase", userId, email).ConfigureAwait(false);

                    var productStore = ProductRepository.GetByPlayStoreIdAsync(transaction.StoreProductId);

                    // Transactions whose store product id matches no known product get neither an
                    // inventory item nor a history entry.
                    if (productStore != null) {
                        var inventoryItem = new InventoryItem() {
                            AuthorEmail = "system",
                            AuthorUserId = "system",
                            UserId = userId,
                            EmailAddress = email,
                            LicenseType = LicenseType.InApp,
                            ExpiryDate = ((ITransaction)transaction).ExpiresDate.CreateForLicense(),
                            TransactionId = transaction.OrderId,
                            PuchaseTime = ((ITransaction)transaction).PurchaseDate,
                            ProductId = productStore.Id
                        };

                        if (inventory != null) {
                            // The new item takes the RowKey of the row read before cleanup, so it
                            // occupies the same row key.
                            inventoryItem.RowKey = inventory.RowKey;
                        }

                        inventoryItemsToAdd.Add(inventoryItem);

                        // One history entry per added item, each compared against the same
                        // inventory row read before cleanup.
                        await LogTransactionHistoryAsync(inventoryItem.LicenseType, inventory?.LicenseType, inventoryItem.ExpiryDate, inventory?.ExpiryDate, userId, "system", "system").ConfigureAwait(false);
                    }
                }

                // Items are inserted only after the whole loop, so a failure while logging leaves
                // no new inventory items.
                await InsertInventoryItemsAsync(userId, email, inventoryItemsToAdd).ConfigureAwait(false);
            }
            else if (receiptType == ReceiptType.Consumable) {
                var inventoryItemsToAdd = new List<InventoryItem>();

                foreach (var transaction in playStoreResult.ProductTrans) {
                    var product = ProductRepository.GetByPlayStoreIdAsync(transaction.StoreProductId);
                }

                await InsertInventoryItemsAsync(userId, email, inventoryItemsToAdd).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Unlike the Android path, receiptType is not checked; consumables are told apart by the
        /// product's group instead.
        /// </summary>
        private async Task ExecuteIosReceipt(InAppBillingPurchase purchase, ReceiptType? receiptType, string userId, string email) {
            var receipt = await AppStoreAgent.GetReceiptsFromAppStoreAsync(purchase);

            var inventory = await GetInventoryForUserAsync(userId).ConfigureAwait(false);

            // As on Android, the current row is read first and cleanup runs before anything new is
            // written.
            await InventoryRepository.CleanUpAllTransactionsByUserAsync(userId).ConfigureAwait(false);

            // Keeps transactions without ExpiresDateMs (no expiry) or with a future expiry, then
            // drops transaction ids already stored as receipts.
            receipt.Transactions = receipt.Transactions.Where(x => string.IsNullOrEmpty(x.ExpiresDateMs) || x.ExpiresDateUTC > DateTime.UtcNow).Where(x => !ReceiptRepository.TransactionIdExists(x.TransactionId)).ToList();

            var transactions = new List<AppStoreTransaction>();
            // Distinct original transaction ids, taken from the list sorted by latest expiry
            // first.
            var distinctTransactions = receipt.Transactions.OrderByDescending(x => x.ExpiresDateUTC).Select(x => x.OriginalTransactionId).Distinct();

            foreach (var id in distinctTransactions) {
                // Picks the latest-expiring transaction in each chain: renewals expiring in 10 and
                // 40 days that share one original id leave only the 40-day one.
                transactions.Add(receipt.Transactions.OrderByDescending(x => x.ExpiresDateUTC).First(x => x.OriginalTransactionId == id));
            }

            // From here on there is one transaction per original purchase chain.
            receipt.Transactions = transactions.ToList();

            var inventoryItemsToAdd = new List<InventoryItem>();

            foreach (var transaction in receipt.Transactions) {
                //Log reciept
                await LogReceiptAsync(purchase, transaction, "IAP purchase", userId, email).ConfigureAwait(false);
                // An unknown App Store product id gives null, and the transaction is then only
                // logged as a receipt.
                var product = ProductRepository.GetByAppStoreIdAsync(transaction.StoreProductId);

                if (product != null) {
                    var transactionItem = ((ITransaction)transaction);

                    // Consumable products are logged as receipts but create no inventory item or
                    // history entry.
                    if (product.Group != ProductKind.Consumable) {
                        var inventoryItem = new InventoryItem() {
                            AuthorEmail = "system",
                            AuthorUserId = "system",
                            UserId = userId,
                            EmailAddress = email,
                            LicenseType = LicenseType.InApp,
                            ExpiryDate = transactionItem.ExpiresDate.CreateForLicense(),
                            TransactionId = transaction.TransactionId,
                            PuchaseTime = transactionItem.PurchaseDate,
                            ProductId = product.Id,
                            OriginalPurchaseDateInMs = transaction.OriginalPurchaseDateMs
                        };

                        if (inventory != null) {
                            inventoryItem.RowKey = inventory.RowKey;
                        }

                        // Renewal info is matched through the original transaction id that the
                        // chain shares.
                        var renewalInfo = receipt.PendingRenewalInfo.FirstOrDefault(x => x.OriginalTransactionId == transaction.OriginalTransactionId);

                        // When auto-renew is on (status "1", no expiration intent, a renewal
                        // product id set), the item records the product that will renew. If that
                        // id is unknown, ProductId becomes null.
                        if (renewalInfo != null && string.IsNullOrEmpty(renewalInfo.ExpirationIntent) && renewalInfo.AutoRenewStatus == "1" && !string.IsNullOrEmpty(renewalInfo.AutoRenewProductId)) {
                            inventoryItem.ProductId = ProductRepository.GetByAppStoreIdAsync(renewalInfo.AutoRenewProductId)?.Id;
                        }

                        inventoryItemsToAdd.Add(inventoryItem);

                        // History compares each new item with the inventory row read before
                        // cleanup.
                        await LogTransactionHistoryAsync(inventoryItem.LicenseType, inventory?.LicenseType, inventoryItem.ExpiryDate, inventory?.ExpiryDate, userId, "system", "system").ConfigureAwait(false);
                    }
                }
            }

            await InsertInventoryItemsAsync(userId, email, inventoryItemsToAdd).ConfigureAwait(false);
        }

        /// <summary>
        /// Items are inserted one at a time; an exception is rethrown unchanged, and items inserted
        /// before it stay in place.
        /// </summary>
        private async Task InsertInventoryItemsAsync(string userId, string email, IEnumerable<InventoryItem> inventoryItemsToAdd) {
            try {
                foreach (var inventoryItem in inventoryItemsToAdd) {
                    await InventoryRepository.InsertAsync(inventoryItem);
                }
            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// A receipt is stored only when IsNewPurchaseAsync reports its transaction or order id as
        /// new, so repeated loads register it once.
        /// </summary>
        private async Task LogReceiptAsync(InAppBillingPurchase purchase, ITransaction details, string productName, string email, string userId) {
            try {
                var isNewTransaction = await ReceiptRepository.IsNewPurchaseAsync(details.TransactionOrOrderId).ConfigureAwait(false);

                if (isNewTransaction) {
                    await ReceiptRepository.RegisterPurchaseAsync(purchase, details, productName, userId, email).ConfigureAwait(false);
                }
            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// A null old license becomes LicenseType.None and a null old expiry becomes
        /// InventoryItem.DefaultLicenseExpiry. Dates pass through ToUniversalTime, which treats
        /// Unspecified kinds as local time.
        /// </summary>
        private async Task LogTransactionHistoryAsync(LicenseType newLicense, LicenseType? oldLicense, DateTime newValidTo, DateTime? oldValidTo, string userId, string adminEmail, string adminUserId) {
            try {
                var item = new TransactionHistory() {
                    UserId = userId,
                    LicenseTypeNew = newLicense,
                    LicenseTypeOld = oldLicense ?? LicenseType.None,
                    LicenseValidToNew = newValidTo.ToUniversalTime(),
                    LicenseValidToOld = oldValidTo?.ToUniversalTime() ?? InventoryItem.DefaultLicenseExpiry,
                    ModifiedByUserId = adminUserId,
                    ModifiedByEmail = adminEmail
                };

                // Exceptions from the insert propagate to the caller unchanged through the catch
                // below.
                await TransactionHistoryRepository.InsertAsync(item);
            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// Returns the user's first inventory row, or null when the user has none.
        /// </summary>
        private async Task<InventoryItem> GetInventoryForUserAsync(string userId) {
            var inventoriesList = await InventoryRepository.GetForUserAsync(userId).ConfigureAwait(false);
            return inventoriesList.FirstOrDefault();
        }

        #region Dispose

        // Implement IDisposable.
        // Do not make this method virtual.
        // A derived class should not be able to override this method.
        public void Dispose() {
            Dispose(disposing: true);

            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code. Managed and unmanaged resources
        // can be disposed.
        // If disposing equals false, the method has been called by the
        // runtime from inside the finalizer and you should not reference
        // other objects. Only unmanaged resources can be disposed.
        protected virtual void Dispose(bool disposing) {
            // Check to see if Dispose has already been called.
            if (!this.disposed) {
                // If disposing equals true, dispose all managed
                // and unmanaged resources.
                if (disposing) {
                    // Dispose managed resources.
                    ProductRepository?.Dispose();
                    // Only ProductRepository is disposed; the other references are set to null, so
                    // calling members that use them after disposal throws a
                    // NullReferenceException.
                    ProductRepository = null;
                    ReceiptRepository = null;
                    InventoryRepository = null;
                    AppStoreAgent = null;
                    PlayStoreAgent = null;
                }

                // Note disposing has been done.
                disposed = true;
            }
        }

        // Use C# destructor syntax for finalization code.
        // This destructor will run only if the Dispose method
        // does not get called.
        // It gives your base class the opportunity to finalize.
        // Do not provide destructors in types derived from this class.
        ~ReceiptService() {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(disposing: false) is optimal in terms of
            // readability and maintainability.
            Dispose(disposing: false);
        }
        #endregion
    }
}
