// Stand-in for Xamarin.Essentials' device APIs, answered by this machine as the phone: it is an Android device,
// permissions are granted, the network is up unless the host or a test sets Connectivity.Offline, the location is
// the fix the host set (Geolocation.Fix, none by default), and main-thread work goes through the host's
// dispatcher (MainThread.Dispatcher; run at once when none is set).
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public readonly record struct DevicePlatform(string Name)
    {
        public static DevicePlatform Android { get; } = new DevicePlatform("Android");
        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");

        public override string ToString() => Name;
    }

    public enum DeviceType
    {
        Physical,
        Virtual,
    }

    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;

        public static DeviceType DeviceType => DeviceType.Virtual;
    }

    public static class DeviceDisplay
    {
        public static bool KeepScreenOn { get; set; }
    }

    public static class AppInfo
    {
        public static string VersionString => "1.0.0";

        public static string BuildString => "1";

        public static void ShowSettingsUI() => Console.WriteLine("Opened: app settings");
    }

    public enum PermissionStatus
    {
        Denied,
        Granted,
    }

    public static class Permissions
    {
        public abstract class BasePermission
        {
        }

        public class StorageRead : BasePermission
        {
        }

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new() =>
            Task.FromResult(PermissionStatus.Granted);
    }

    public enum NetworkAccess
    {
        None,
        Internet,
    }

    public static class Connectivity
    {
        /// <summary>Takes the phone off the network (host or test).</summary>
        public static bool Offline { get; set; }

        public static NetworkAccess NetworkAccess => Offline ? NetworkAccess.None : NetworkAccess.Internet;
    }

    public enum GeolocationAccuracy
    {
        Medium,
    }

    public class GeolocationRequest
    {
        public GeolocationRequest(GeolocationAccuracy accuracy, TimeSpan timeout)
        {
            DesiredAccuracy = accuracy;
            Timeout = timeout;
        }

        public GeolocationAccuracy DesiredAccuracy { get; }

        public TimeSpan Timeout { get; }
    }

    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }
    }

    public static class Geolocation
    {
        /// <summary>Where the phone is, as the host sets it; null while there is no fix.</summary>
        public static Location Fix { get; set; }

        public static Task<Location> GetLocationAsync(GeolocationRequest request) => Task.FromResult(Fix);
    }

    public static class MainThread
    {
        /// <summary>The host's main-thread dispatcher.</summary>
        public static Action<Action> Dispatcher { get; set; }

        public static void BeginInvokeOnMainThread(Action action)
        {
            if (Dispatcher == null)
                action();
            else
                Dispatcher(action);
        }
    }
}
