// Stands in for the platform's Forms.Init: pages, bindings and the Application need it first.
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace RenreRix.Host.Platform
{
    public static class FormsPlatform
    {
        private static bool initialized;

        public static void Init()
        {
            if (initialized)
            {
                return;
            }
            initialized = true;
            Device.PlatformServices = new HostPlatformServices();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, HostSystemResourcesProvider>();
        }
    }
}
