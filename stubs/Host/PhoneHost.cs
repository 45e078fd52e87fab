// Starts the app as the phone would: the Forms platform, the app data folder, the services the phone heads
// give, then the MvvmCross setup with the app's own App and FormsApp, pointed at the backend it is given.
// The program and the tests start it the same way; starting again (with a fresh folder) replaces the app.
using System.Threading.Tasks;
using Ixdetix.Diagnostics;
using Ixdetix.Forms;
using Ixdetix.Forms.Services;
using Ixdetix.Forms.Services.Interfaces;
using MvvmCross.Forms.Core;
using MvvmCross.IoC;
using RenreRix.Host.Platform;
using RenreRix.UI.Services.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace RenreRix.Host
{
    public static class PhoneHost
    {
        public static PhoneScreen Screen { get; private set; }

        public static async Task<PhoneScreen> StartAsync(string dataFolder, string endpoint)
        {
            FormsPlatform.Init();
            Xamarin.Essentials.Platform.Init(dataFolder);
            MainThread.Dispatcher = Device.BeginInvokeOnMainThread;
            Screen?.Dispose();
            Screen = new PhoneScreen();
            await MvxFormsSetup.StartAsync(new App(), () => new FormsApp(), RegisterPlatformServices, typeof(FormsApp).Assembly, typeof(FormsModule).Assembly);
            Settings.Instance.Endpoint = endpoint;
            return Screen;
        }

        private static void RegisterPlatformServices(IMvxIoCProvider ioc)
        {
            var diagnostics = new HostDiagnostics();
            ioc.RegisterSingleton<IOutputRendererServices>(new HostOutputRendererServices());
            ioc.RegisterSingleton<IImageResizer>(new HostImageResizer());
            ioc.RegisterSingleton<IDiagnosticsStorage>(diagnostics);
            ioc.RegisterSingleton<IDiagnosticsPlatformInformationProvider>(diagnostics);
            ioc.RegisterSingleton<IBarcodeScannerService>(new HostBarcodeScanner());
        }
    }

    /// <summary>
    /// The barcode scanner: the host's scan command sets the code the next scan reads.
    /// </summary>
    public static class Scanner
    {
        public static string NextCode { get; set; }
    }

    /// <summary>
    /// The app's scanner service: a scan reads the code the host was given, once.
    /// </summary>
    public class HostBarcodeScanner : IBarcodeScannerService
    {
        public Task<string> ScanAsync()
        {
            var code = Scanner.NextCode;
            Scanner.NextCode = null;
            return Task.FromResult(code);
        }
    }
}
