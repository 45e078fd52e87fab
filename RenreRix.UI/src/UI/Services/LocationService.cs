/*
 * Gets one device position through Xamarin.Essentials at medium accuracy with a five-second
 * timeout, and returns whatever the library gives.
 */
using RenreRix.UI.Services.Interfaces;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace RenreRix.UI.Services
{
    public class LocationService : ILocationService
    {
        public async Task<Location> GetLocationAsync()
        {
            var request = new GeolocationRequest(GeolocationAccuracy.Medium, TimeSpan.FromSeconds(5));
            var location = await Geolocation.GetLocationAsync(request);
            return location;
        }
    }
}
