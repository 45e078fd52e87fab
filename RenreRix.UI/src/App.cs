/*
 * Fills the MvvmCross container for the app, registering settings and file system first, then the
 * grouped registrations, then the single services, and finally sets LoginViewModel as the start
 * screen.
 */
using MvvmCross;
using MvvmCross.ViewModels;
using RenreRix.Data;
using RenreRix.Data.Identity.B2C;
using RenreRix.Data.ImportExport;
using RenreRix.Data.Services;
using RenreRix.UI.Services;
using RenreRix.UI.Services.ImportExport;
using RenreRix.UI.Services.Interfaces;
using RenreRix.UI.ViewModels;
using Xamarin.Essentials.Implementation;
using Xamarin.Essentials.Interfaces;

namespace RenreRix
{
    /// <summary>
    /// The app: registers its services and starts at the sign-in. The platform registers its own
    /// services (PDF output, image resizing, diagnostics) before this runs.
    /// </summary>
    public class App : MvxApplication
    {
        public override void Initialize()
        {
            var ioc = Mvx.IoCProvider;
            ioc.RegisterSingleton<ISettingService>(Settings.Instance);
            ioc.RegisterSingleton<IFileSystem>(new FileSystemImplementation());
            Ixdetix.Forms.FormsModule.RegisterServices(ioc);

            // These group registrations run in this fixed order, directly after the settings, the
            // file system and the forms module are in place.
            ioc.RegistertServices();
            ioc.RegistertRemoteServices();
            ioc.RegistertRepositories();
            ioc.RegistertDatabase();

            // LazyConstructAndRegisterSingleton builds each service when it is first resolved and
            // hands out that same instance afterwards.
            ioc.LazyConstructAndRegisterSingleton<IBillingService, BillingService>();
            ioc.LazyConstructAndRegisterSingleton<ILicenseService, LicenseService>();
            ioc.LazyConstructAndRegisterSingleton<ILocationService, LocationService>();
            ioc.LazyConstructAndRegisterSingleton<IPhotoService, PhotoService>();
            // RegisterType builds a fresh builder on every resolve, so nothing a builder holds
            // carries over from one use to the next.
            ioc.RegisterType<IItrBuilderService, ItrBuilderService>();
            ioc.RegisterType<IExvdBuilderService, ExvdBuilderService>();
            ioc.RegisterSingleton<IB2CSettings>(new RenrerixB2CSettings());

            RegisterAppStart<LoginViewModel>();
        }
    }
}
