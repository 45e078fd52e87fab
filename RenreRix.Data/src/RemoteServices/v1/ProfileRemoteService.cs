/*
 * Reads, updates and uploads to the signed-in user's server record through the authorized HTTP
 * client. Every call passes a client factory and a request delegate to
 * ExecuteAndRefreshTokenIfRequiredAsync, so the request can be issued again after a token refresh.
 * The calls report failure differently: GetProfileAsync throws, UpdateProfileAsync returns false,
 * and SyncAsync returns whatever the body deserializes to.
 */
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Ixdetix.Data.RemoteServices.Models;
using RenreRix.Data.Azure.Entities;
using RenreRix.Data.Services;
using RenreRix.Data.Services.HttpClientFactory;
using Newtonsoft.Json;

namespace RenreRix.Data.RemoteServices.v1
{
    /// <summary>
    /// The signed-in user's profile on the server. A refused or failed read throws.
    /// </summary>
    public class ProfileRemoteService : RemoteService<Response<UserDetails>, UserDetails, UserDetails>, IProfileRemoteService
    {
        public ProfileRemoteService(ISettingService settingService, IHttpClientFactory httpClientFactory)
            : base(settingService, httpClientFactory)
        {
        }

        public async Task<UserDetails> GetProfileAsync(CancellationToken cancellationToken = default)
        {
            var response = await ExecuteAndRefreshTokenIfRequiredAsync(() => Factory.CreateClient(Constants.HttpClientAuthorized), client => client.GetAsync(Constants.Endpoint_User, cancellationToken), cancellationToken).ConfigureAwait(false);
            // Throws HttpRequestException on a non-success status before the body is read.
            response.EnsureSuccessStatusCode();

            // Only the Data of the Response envelope is returned.
            return JsonConvert.DeserializeObject<Response<UserDetails>>(await response.Content.ReadAsStringAsync().ConfigureAwait(false)).Data;
        }

        public async Task<bool> UpdateProfileAsync(UserDetails profile, CancellationToken cancellationToken = default)
        {
            // Serialized once, outside the delegate, so every attempt sends the same content
            // object.
            var content = new StringContent(JsonConvert.SerializeObject(profile), Encoding.UTF8, "application/json");
            var response = await ExecuteAndRefreshTokenIfRequiredAsync(() => Factory.CreateClient(Constants.HttpClientAuthorized), client => client.PutAsync(Constants.Endpoint_User, content, cancellationToken), cancellationToken).ConfigureAwait(false);

            // True only when the status is a success and the body's IsSuccess is true; an empty or
            // null body gives false.
            return response.IsSuccessStatusCode && (JsonConvert.DeserializeObject<Response>(await response.Content.ReadAsStringAsync().ConfigureAwait(false))?.IsSuccess ?? false);
        }

        public async Task<Response> SyncAsync(Stream fileStream, CancellationToken cancellationToken = default)
        {
            // The status is not checked; the body is deserialized whatever it is, so an error
            // answer may give a failed Response or null.
            var response = await ExecuteAndRefreshTokenIfRequiredAsync(() => Factory.CreateClient(Constants.HttpClientAuthorized), client => client.PostAsync(Constants.Endpoint_Sync, new StreamContent(fileStream), cancellationToken), cancellationToken).ConfigureAwait(false);

            return JsonConvert.DeserializeObject<Response>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
        }
    }
}
