/*
 * Sends iOS receipts to Apple's verifyReceipt and gathers the returned transactions and pending
 * renewal entries. The JArray overload deserializes each element into an InAppBillingPurchase and
 * validates the receipts one after another, merging their results into one AppStoreResult. The
 * single-receipt overload builds the request body, posts it through VerifyAsync and maps the JSON
 * answer. An exception on any receipt propagates, and results gathered for earlier receipts are
 * lost.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using RenreRix.Data.RemoteServices.Models.StoreModels;
using RenreRix.Data.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RenreRix.Data.RemoteServices.v1
{
    /// <summary>
    /// Validates iOS purchases with Apple's verifyReceipt: first the production URL, then the
    /// sandbox one when Apple answers that the receipt is a sandbox receipt (status 21007). Any
    /// other status than 0 throws.
    /// </summary>
    public class AppStoreAgent : RemoteService, IAppStoreAgent
    {
        private const int SandboxReceiptStatus = 21007;

        private readonly StoreConfiguration configuration;

        public AppStoreAgent(
            StoreConfiguration configuration,
            ISettingService settingService,
            IHttpClientFactory httpClientFactory)
            : base(settingService, httpClientFactory)
        {
            this.configuration = configuration;
        }

        /// <summary>
        /// Awaits each receipt before the next, so the calls never overlap; an empty array gives an
        /// empty result with no requests.
        /// </summary>
        public async Task<AppStoreResult> GetReceiptsFromAppStoreAsync(JArray jArray)
        {
            var result = new AppStoreResult();

            foreach (var receipt in jArray.ToObject<List<InAppBillingPurchase>>())
            {
                var receiptResult = await GetReceiptsFromAppStoreAsync(receipt).ConfigureAwait(false);
                result.Transactions.AddRange(receiptResult.Transactions);
                // Concat followed by ToList materializes the merged list on each pass instead of
                // stacking lazy enumerables.
                result.PendingRenewalInfo = result.PendingRenewalInfo.Concat(receiptResult.PendingRenewalInfo).ToList();
            }

            return result;
        }

        public async Task<AppStoreResult> GetReceiptsFromAppStoreAsync(InAppBillingPurchase receipt)
        {
            // exclude-old-transactions asks Apple to return only the latest transaction of each
            // auto-renewable subscription; the shared secret is sent as password.
            var body = JsonConvert.SerializeObject(new Dictionary<string, object>
            {
                ["receipt-data"] = receipt.PurchaseToken,
                ["password"] = configuration.AppStoreSharedSecret,
                ["exclude-old-transactions"] = true
            });

            var data = await VerifyAsync(configuration.AppStoreVerifyUrl, body).ConfigureAwait(false);
            // The sandbox retry reuses the same body, and its answer replaces data; the check
            // below then applies to the sandbox status.
            if (data.Value<int>("status") == SandboxReceiptStatus)
            {
                data = await VerifyAsync(configuration.AppStoreSandboxVerifyUrl, body).ConfigureAwait(false);
            }

            if (data.Value<int>("status") != 0)
            {
                throw new InvalidOperationException("Error in AppStore validation. Status " + data.Value<int>("status"));
            }

            // latest_receipt_info is preferred, then the receipt's in_app list. If neither is
            // present, the list is empty. pending_renewal_info likewise falls back to an empty
            // list.
            return new AppStoreResult
            {
                Transactions = (data["latest_receipt_info"] ?? data["receipt"]?["in_app"])?.ToObject<List<AppStoreTransaction>>() ?? new List<AppStoreTransaction>(),
                PendingRenewalInfo = data["pending_renewal_info"]?.ToObject<List<AppStorePendingRenewalInfo>>() ?? new List<AppStorePendingRenewalInfo>()
            };
        }

        /// <summary>
        /// Uses an unnamed client from the base factory, so no authorization handler is involved.
        /// </summary>
        private async Task<JObject> VerifyAsync(string url, string body)
        {
            // The HTTP status is not checked; the body is parsed as JSON whatever the status, and
            // a non-JSON body throws from JObject.Parse.
            var response = await Factory.CreateClient().PostAsync(url, new StringContent(body, Encoding.UTF8, "application/json")).ConfigureAwait(false);

            return JObject.Parse(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
        }
    }
}
