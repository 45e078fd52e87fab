using System.Net.Http;
using Microsoft.Extensions.DependencyInjection;
using MvvmCross;
using MvvmCross.IoC;

namespace RenreRix.Data.Services.HttpClientFactory
{
    public static class HttpClientFactoryMvxStartup
    {
        /// <summary>
        /// Registers in MvvmCross the factory of the named HttpClients; each client reads the
        /// settings from Mvx when it is created.
        /// </summary>
        public static void InitializeHttpModule(IMvxIoCProvider ioCProvider)
        {
            var provider = new ServiceCollection().InitializeHttpModule(() => Mvx.IoCProvider.Resolve<ISettingService>());

            ioCProvider.RegisterSingleton(provider.GetRequiredService<IHttpClientFactory>());
        }
    }
}
