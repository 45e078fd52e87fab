/*
 * Validates Google Play purchases: each one is sent with an OAuth access token, error replies are
 * retried once, and the JSON is turned into a subscription or one-time product transaction inside
 * a PlayStoreResult. The token and its force-refresh flag are static and shared by all instances,
 * while the expiry time is kept per instance. ProductsAndGroups must be filled beforehand because
 * it decides which endpoint and transaction type apply.
 */
using Ixdetix.Data.RemoteServices;
using Ixdetix.Data.RemoteServices.Models;
using RenreRix.Data.RemoteServices.Models.StoreModels;
using RenreRix.Data.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace RenreRix.Data.RemoteServices.v1
{
    public class PlayStoreAgent : RemoteService, IPlayStoreAgent
    {
        private readonly StoreConfiguration configuration;

        public Dictionary<string, ProductKind> ProductsAndGroups { get; set; } = new Dictionary<string, ProductKind>();

        private static volatile string accessToken;
        private static volatile bool forceRefresh;
        /// <summary>
        /// Starts at construction time, so a new instance treats the token as expired and refreshes
        /// on its first request even if another instance already holds one.
        /// </summary>
        private DateTime accessTokenExpiration = DateTime.UtcNow;

        public PlayStoreAgent(
            StoreConfiguration configuration,
            ISettingService settingService,
            IHttpClientFactory httpClientFactory)
            : base(settingService, httpClientFactory)
        {
            this.configuration = configuration;
        }

        public async Task<PlayStoreResult> GetReceiptsFromPlayStoreAsync(JArray jArray)
        {
            if (jArray is null)
            {
                throw new ArgumentNullException("Receipt can not be null");
            }

            PlayStoreResult result = new PlayStoreResult();
            
            // Each element replaces result, so only the last purchase's result is returned; an
            // empty array returns an empty PlayStoreResult.
            foreach (JToken receipt in jArray)
            {
                if (receipt is null)
                {
                    throw new ArgumentNullException("Receipt can not be null");
                }

                // The purchase fields sit under mParsedJson.nameValuePairs; that object is
                // re-serialized and read as an InAppBillingPurchase.
                var json = receipt["mParsedJson"]?["nameValuePairs"].ToString();
                var purchase = JsonConvert.DeserializeObject<InAppBillingPurchase>(json);
                result = await GetReceiptsFromPlayStoreAsync(purchase);
            }

            return result;
        }

        public async Task<PlayStoreResult> GetReceiptsFromPlayStoreAsync(InAppBillingPurchase receipt)
        {
            PlayStoreResult result = new PlayStoreResult();

            var isSubscriptionProduct = IsSubscriptionProduct(receipt.ProductId);

            // Local helper so the same request can be repeated; it refreshes the token if needed
            // and places it in the purchase URL.
            async Task<JObject> innerGetReceiptsFromPlayStore(InAppBillingPurchase receipt)
            {

                await RefreshTokenAsync();

                var url = configuration.GetPlayStorePurchaseUrl(receipt.ProductId, receipt.PurchaseToken, accessToken, isSubscriptionProduct);

                var response = await ExecuteAndRefreshTokenIfRequiredAsync(() => Factory.CreateClient(), client => client.GetAsync(url)).ConfigureAwait(false);

                if (!response.IsSuccessStatusCode)
                {
                }

                return JObject.Parse(await response.Content.ReadAsStringAsync());
            }

            var data = await innerGetReceiptsFromPlayStore(receipt);
            // Any error reply is retried once; an error code of "401" first sets forceRefresh so
            // the retry gets a new token. A second error throws InvalidOperationException with the
            // error JSON.
            if (data["error"] != null)
            {
                if (data["error"]["code"] != null && data["error"].Value<string>("code") == "401")
                {
                    forceRefresh = true;
                }
                data = await innerGetReceiptsFromPlayStore(receipt);
                if (data["error"] != null)
                {
                    throw new InvalidOperationException("Error in PlayStore validation. " + data["error"]?.ToString());
                }
            }

            if (String.IsNullOrEmpty(receipt.ProductId))
            {
                throw new ArgumentNullException("ProductId can not be null");
            }

            // Subscriptions and one-time products reply with different JSON shapes, so the kind
            // from ProductsAndGroups picks the transaction type; the product id is then set from
            // the receipt.
            if (isSubscriptionProduct)
            {
                var transaction = JsonConvert.DeserializeObject<PlaySubscriptionTransatcion>(data.ToString());
                transaction.StoreProductId = receipt.ProductId;
                result.SubscriptionTrans.Add(transaction);
            }
            else
            {
                var transaction = JsonConvert.DeserializeObject<PlayProductTransatcion>(data.ToString());
                if (data["error"] != null)
                {
                    throw new InvalidOperationException("Error in PlayStore validation. " + data["error"]?.ToString());
                }
                transaction.StoreProductId = receipt.ProductId;
                result.ProductTrans.Add(transaction);
            }
            return result;
        }
        protected override async Task<bool> RefreshTokenAsync(CancellationToken cancellationToken = default)
        {
            // A new token is requested when none is held, the current one has expired, or a 401
            // reply forced a refresh.
            if (String.IsNullOrEmpty(accessToken) || accessTokenExpiration < DateTime.UtcNow || forceRefresh)
            {
                HttpClient client = Factory.CreateClient();
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // The body is a configured template with the refresh token inserted, posted
                // form-urlencoded as in the OAuth refresh-token grant.
                var refreshContent = string.Format(configuration.DroidRefreshTokenContent, configuration.PlayRefreshToken);
                var request = new HttpRequestMessage(HttpMethod.Post, configuration.GoogleTokenUrl);
                request.Content = new StringContent(refreshContent);
                request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                var response = await client.SendAsync(request);
                var json = await response.Content.ReadAsStringAsync();
                var responseData = JObject.Parse(json);

                accessToken = responseData["access_token"].ToObject<string>();
                var expiresIn = responseData["expires_in"].ToObject<int>();

                // expires_in is in seconds, so 3600 sets expiry one hour from now; clearing
                // forceRefresh stops the next call from refreshing again.
                accessTokenExpiration = DateTime.UtcNow.AddSeconds(expiresIn);
                forceRefresh = false;
            }
            return true;
        }

        private bool IsSubscriptionProduct(string productId)
        {
            // A product id missing from the map leaves productKind at the enum's default value, so
            // it counts as a subscription only if Subscription is that default.
            ProductsAndGroups.TryGetValue(productId, out ProductKind productKind);
            return productKind == ProductKind.Subscription;
        }
    }
}
