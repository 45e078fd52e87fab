using Ixdetix.Diagnostics;
using Ixdetix.Forms.Diagnostics;
using MvvmCross.IoC;

namespace Ixdetix.Forms
{
    public static class FormsModule
    {
        /// <summary>
        /// Registers the Forms logger; the platform's IDiagnosticsStorage and
        /// IDiagnosticsPlatformInformationProvider must be registered too.
        /// </summary>
        public static void RegisterServices(IMvxIoCProvider ioCProvider) => ioCProvider.LazyConstructAndRegisterSingleton<Logger, FormsLogger>();
    }
}
