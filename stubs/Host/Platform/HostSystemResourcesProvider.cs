// The phone's system resources for Xamarin.Forms: the host has no platform styles, so the
// dictionary starts empty.
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace RenreRix.Host.Platform
{
    public class HostSystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
