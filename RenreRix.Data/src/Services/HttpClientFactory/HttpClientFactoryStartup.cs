/*
 * Registers an anonymous and an authorized named HttpClient plus the default client, then builds a
 * service provider from the collection. Each configure callback calls resolveSettings when a
 * client is created, so the endpoint and token are read from settings at that time, not at
 * registration.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Http;
using System.Net.Http.Headers;
using System;
using System.Net.Http;

namespace RenreRix.Data.Services.HttpClientFactory
{
    public static class HttpClientFactoryStartup
    {
        public static ServiceProvider InitializeHttpModule(this IServiceCollection serviceCollection, Func<ISettingService> resolveSettings)
        {
            serviceCollection.AddHttpClient(Constants.HttpClientAnonymus,  (client) =>
            {
                var settingService = resolveSettings();                
                client.BaseAddress = new Uri(settingService.Endpoint);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            }); 
            
            serviceCollection.AddHttpClient(Constants.HttpClientAuthorized, (client) => {
                var settingService = resolveSettings();
                client.BaseAddress = new Uri(settingService.Endpoint);
                client.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue() { NoCache = true };
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // The token is sent as the raw header value, with no scheme added; a null token
                // becomes an empty header.
                client.DefaultRequestHeaders.Add("Authorization", settingService.AccessToken ?? "");
            });

            serviceCollection.AddHttpClient();
            // The provider is a snapshot: services registered after this call are not in it.
            return serviceCollection.BuildServiceProvider();
        }
    }
}
