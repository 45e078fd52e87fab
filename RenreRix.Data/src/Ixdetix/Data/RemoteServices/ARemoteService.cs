using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Ixdetix.Data.RemoteServices.Models;

namespace Ixdetix.Data.RemoteServices
{
    /// <summary>
    /// Base of the services that call a remote API through named HttpClients. A request answered
    /// with 401 is sent once more after a successful token refresh; if it is still refused,
    /// HandleUnauthorized is called and the 401 response is returned.
    /// </summary>
    public abstract class ARemoteService : IRemoteService
    {
        protected IHttpClientFactory Factory { get; }

        protected ARemoteService(IHttpClientFactory httpClientFactory)
        {
            Factory = httpClientFactory;
        }

        public abstract Task<StatusResponse> GetApiStatusAsync(CancellationToken cancellationToken = default);

        protected virtual void HandleUnauthorized()
        {
        }

        /// <summary>
        /// Returns whether a new token was obtained; by default none can be.
        /// </summary>
        protected virtual Task<bool> RefreshTokenAsync(CancellationToken cancellationToken = default)
        {
            return Task.FromResult(false);
        }

        /// <summary>
        /// The client is created anew for the retry, so it carries the refreshed token.
        /// </summary>
        protected async Task<HttpResponseMessage> ExecuteAndRefreshTokenIfRequiredAsync(Func<HttpClient> clientFactory, Func<HttpClient, Task<HttpResponseMessage>> action, CancellationToken cancellationToken = default)
        {
            var response = await action(clientFactory()).ConfigureAwait(false);
            if (response.StatusCode != HttpStatusCode.Unauthorized)
            {
                return response;
            }

            if (await RefreshTokenAsync(cancellationToken).ConfigureAwait(false))
            {
                response = await action(clientFactory()).ConfigureAwait(false);
            }

            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                HandleUnauthorized();
            }

            return response;
        }
    }
}
