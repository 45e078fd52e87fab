/*
 * Posts store purchases to the server's receipt endpoint and reads back the inventory it answers
 * with. GetInventoryAsync uses GET, and the send methods POST the purchases as a JSON array. A
 * single purchase is wrapped in a one-element array, so the server always receives an array. Both
 * paths end in ReadInventoryAsync, which turns a non-success status into null and otherwise
 * unwraps the Data of the envelope.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Ixdetix.Data.RemoteServices.Models;
using RenreRix.Data.RemoteServices.Models;
using RenreRix.Data.RemoteServices.Models.StoreModels;
using RenreRix.Data.Services;
using RenreRix.Data.Services.HttpClientFactory;
using Newtonsoft.Json;

namespace RenreRix.Data.RemoteServices.v1
{
    /// <summary>
    /// The user's licence on the server. A refused or failed call gives null: no inventory.
    /// </summary>
    public class ReceiptRemoteService : RemoteService<Response<InventoryAndHistory>, InventoryAndHistory, InventoryAndHistory>, IReceiptRemoteService
    {
        public ReceiptRemoteService(ISettingService settingService, IHttpClientFactory httpClientFactory)
            : base(settingService, httpClientFactory)
        {
        }

        public async Task<InventoryAndHistory> GetInventoryAsync(CancellationToken cancellationToken = default)
        {
            var response = await ExecuteAndRefreshTokenIfRequiredAsync(() => Factory.CreateClient(Constants.HttpClientAuthorized), client => client.GetAsync(Constants.Endpoint_Receipt, cancellationToken), cancellationToken).ConfigureAwait(false);

            return await ReadInventoryAsync(response).ConfigureAwait(false);
        }

        public Task<InventoryAndHistory> SendPurchasedItemAsync(InAppBillingPurchase receipt, CancellationToken cancellationToken = default)
        {
            // Wraps the one receipt so the body is a one-element JSON array.
            return SendPurchasedItemsAsync(new[] { receipt }, cancellationToken);
        }

        public async Task<InventoryAndHistory> SendPurchasedItemsAsync(IEnumerable<InAppBillingPurchase> receipts, CancellationToken cancellationToken = default)
        {
            // Serialized once before the call; the request delegate reuses this content on every
            // attempt.
            var content = new StringContent(JsonConvert.SerializeObject(receipts), Encoding.UTF8, "application/json");
            var response = await ExecuteAndRefreshTokenIfRequiredAsync(() => Factory.CreateClient(Constants.HttpClientAuthorized), client => client.PostAsync(Constants.Endpoint_Receipt, content, cancellationToken), cancellationToken).ConfigureAwait(false);

            return await ReadInventoryAsync(response).ConfigureAwait(false);
        }

        private static async Task<InventoryAndHistory> ReadInventoryAsync(HttpResponseMessage response)
        {
            // The body of a refused call is never read.
            if (!response.IsSuccessStatusCode)
            {
                return null;
            }

            // Data is null when the envelope carries none; a JSON null body makes the deserialized
            // envelope null and throws on .Data.
            return JsonConvert.DeserializeObject<Response<InventoryAndHistory>>(await response.Content.ReadAsStringAsync().ConfigureAwait(false)).Data;
        }
    }
}
