using System.Threading.Tasks;

namespace Ixdetix.Diagnostics
{
    /// <summary>
    /// Where the platform keeps the diagnostics log.
    /// </summary>
    public interface IDiagnosticsStorage
    {
        Task AppendAsync(string entry);
    }
}
