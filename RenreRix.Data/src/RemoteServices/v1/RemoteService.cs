/*
 * Provides the common base for remote API clients: it holds the settings service, checks the API
 * status endpoint through the authorized HTTP client and reports unauthorized replies as an
 * app-wide message.
 */
using Ixdetix.Data.RemoteServices;
using Ixdetix.Data.RemoteServices.Models;
using RenreRix.Data.Messages;
using RenreRix.Data.Services;
using RenreRix.Data.Services.HttpClientFactory;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using Newtonsoft.Json;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace RenreRix.Data.RemoteServices.v1
{
    /// <summary>
    /// Adds API-model, model and DTO type parameters, requiring the API model to be a Response of
    /// the DTO with a parameterless constructor; it adds no members of its own.
    /// </summary>
    public abstract class RemoteService<TApiModel, TModel, TDto> : RemoteService
        where TApiModel : Response<TDto>, new()
    {
        protected RemoteService(
            ISettingService settingService,
            IHttpClientFactory httpClientFactory)
            : base(settingService, httpClientFactory)
        {
        }

    }

    public abstract class RemoteService : ARemoteService, IRemoteService
    {
        public ISettingService Settings { get; }

        protected RemoteService(
            ISettingService settingService,
            IHttpClientFactory httpClientFactory
            ) : base(httpClientFactory)
        {
            Settings = settingService;
        }

        public override async Task<StatusResponse?> GetApiStatusAsync(CancellationToken cancellationToken = default)
        {
            var response = await ExecuteAndRefreshTokenIfRequiredAsync(() => Factory.CreateClient(Constants.HttpClientAuthorized), client => client.GetAsync(Constants.Endpoint_Status, cancellationToken), cancellationToken).ConfigureAwait(false);
            // A non-success status yields null instead of throwing, so callers must treat null as
            // an unavailable API.
            if (!response.IsSuccessStatusCode)
            {
                return null;
            }

            return JsonConvert.DeserializeObject<StatusResponse>(await response.Content.ReadAsStringAsync());
        }

        protected override void HandleUnauthorized()
        {
            // If no IMvxMessenger is registered in the MvvmCross container, the unauthorized case
            // is dropped without notice.
            if (Mvx.IoCProvider.TryResolve<IMvxMessenger>(out var messenger))
            {
                messenger.Publish(new UnauthorizedMessage(this));
            }
        }
    }
}
