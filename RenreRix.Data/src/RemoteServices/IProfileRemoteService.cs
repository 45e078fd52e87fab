/*
 * Makes remote calls for a profile: it reads and updates UserDetails and syncs by sending a file
 * stream.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Ixdetix.Data.RemoteServices;
using Ixdetix.Data.RemoteServices.Models;
using RenreRix.Data.Azure.Entities;

namespace RenreRix.Data.RemoteServices
{
    public interface IProfileRemoteService : IRemoteService
    {
        /// <summary>
        /// Returns only a bool, so callers get success or failure but not the saved profile.
        /// </summary>
        Task<bool> UpdateProfileAsync(UserDetails profile, CancellationToken cancellationToken = default);
        Task<UserDetails> GetProfileAsync(CancellationToken cancellationToken = default);
        /// <summary>
        /// The upload is a raw stream, and the answer comes back as a Response.
        /// </summary>
        Task<Response> SyncAsync(Stream fileStream, CancellationToken cancellationToken = default);
    }
}
