// Stand-in for MvvmCross.Forms' setup: starts the app without a platform project, as the host and the
// tests do. The Forms platform (Device.PlatformServices) must be in place first.
using System;
using System.Reflection;
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.Forms.Presenters;
using MvvmCross.IoC;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Xamarin.Forms;

namespace MvvmCross.Forms.Core
{
    public class MvxFormsMainThreadDispatcher : IMvxMainThreadAsyncDispatcher
    {
        public Task ExecuteOnMainThreadAsync(Action action) => Device.InvokeOnMainThreadAsync(action);
    }

    public static class MvxFormsSetup
    {
        /// <summary>The navigation service of the running app; it also tells the page on top.</summary>
        public static MvxFormsPagePresenter Presenter { get; private set; }

        /// <summary>
        /// A new container with the MvvmCross services (dispatcher, log, messenger, navigation over
        /// the pages of viewAssemblies), the platform's services (registerPlatformServices), then the
        /// app's Initialize, the Forms application, the start view model, and the application's start.
        /// </summary>
        public static Task StartAsync(MvxApplication app, Func<Application> createFormsApplication, params Assembly[] viewAssemblies)
            => StartAsync(app, createFormsApplication, null, viewAssemblies);

        public static async Task StartAsync(MvxApplication app, Func<Application> createFormsApplication, Action<IMvxIoCProvider> registerPlatformServices, params Assembly[] viewAssemblies)
        {
            var ioc = MvxIoCProvider.Initialize();
            var dispatcher = new MvxFormsMainThreadDispatcher();
            MvxMainThreadDispatcher.Instance = dispatcher;
            MvxMessengerHub.MainThreadDispatcher = Device.BeginInvokeOnMainThread;
            ioc.RegisterSingleton<IMvxMainThreadAsyncDispatcher>(dispatcher);
            ioc.RegisterSingleton<IMvxLogProvider>(new MvxConsoleLogProvider());
            ioc.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
            Presenter = new MvxFormsPagePresenter(viewAssemblies);
            ioc.RegisterSingleton<IMvxNavigationService>(Presenter);
            registerPlatformServices?.Invoke(ioc);

            app.Initialize();
            var formsApplication = createFormsApplication();
            Application.Current = formsApplication;
            await ioc.Resolve<IMvxAppStart>().StartAsync();
            formsApplication.SendStart();
        }
    }
}
