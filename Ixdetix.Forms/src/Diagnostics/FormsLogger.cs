/*
 * A Logger subclass for Forms that adds no behavior of its own and passes both constructor
 * dependencies straight to the base.
 */
using Ixdetix.Diagnostics;

namespace Ixdetix.Forms.Diagnostics
{
    class FormsLogger : Logger
    {
        public FormsLogger(IDiagnosticsStorage diagnosticsStorage, IDiagnosticsPlatformInformationProvider platformInformationProvider) : base(diagnosticsStorage, platformInformationProvider) {}
    }
}
