/*
 * Contract for getting a Xamarin.Essentials Location asynchronously.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace RenreRix.UI.Services.Interfaces
{
    public interface ILocationService
    {
        Task<Location> GetLocationAsync();
    }
}
