/*
 * Builds each entry from a round-trip UTC timestamp, the message, the free internal storage
 * reported by the platform provider and the exception text, then appends it to the diagnostics
 * storage.
 */
using System;
using System.Threading.Tasks;

namespace Ixdetix.Diagnostics
{
    /// <summary>
    /// Writes errors, with the device's free storage, to the diagnostics storage. Writing runs in the
    /// background and never fails the caller.
    /// </summary>
    public class Logger
    {
        private readonly IDiagnosticsStorage diagnosticsStorage;
        private readonly IDiagnosticsPlatformInformationProvider platformInformationProvider;

        public Logger(IDiagnosticsStorage diagnosticsStorage, IDiagnosticsPlatformInformationProvider platformInformationProvider)
        {
            this.diagnosticsStorage = diagnosticsStorage;
            this.platformInformationProvider = platformInformationProvider;
        }

        public void TrackError(Exception exception) => ErrorException(exception.Message, exception);

        /// <summary>
        /// The task is discarded, so the caller returns at once; a failure in the provider or the
        /// storage stays inside that task.
        /// </summary>
        public void ErrorException(string message, Exception exception) => _ = WriteAsync(message, exception);

        private async Task WriteAsync(string message, Exception exception)
        {
            // ConfigureAwait(false) lets the write continue off the caller's thread, so logging
            // from the UI thread does not wait for it.
            var device = await platformInformationProvider.GetDeviceInformationAsync().ConfigureAwait(false);
            await diagnosticsStorage.AppendAsync($"{DateTime.UtcNow:o} ERROR {message} (free storage {device.FreeInternalStorage} bytes){Environment.NewLine}{exception}").ConfigureAwait(false);
        }
    }
}
