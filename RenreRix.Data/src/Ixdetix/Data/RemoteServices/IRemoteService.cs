/*
 * Contract shared by remote API services: each one can report the API's status.
 */
using System.Threading;
using System.Threading.Tasks;
using Ixdetix.Data.RemoteServices.Models;

namespace Ixdetix.Data.RemoteServices
{
    public interface IRemoteService
    {
        Task<StatusResponse> GetApiStatusAsync(CancellationToken cancellationToken = default);
    }
}
