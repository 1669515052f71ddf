// Stand-in for Android.Locations.Location, Address, Geocoder and LocationManager as seen on a device whose location
// is mocked (as on an emulator) and that has no geocoder backend: the providers are on when $ANDROID_MOCK_LOCATION
// ("latitude,longitude") gives the device's location, off when it does not; geocoding finds nothing.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.Runtime;

namespace Android.Locations
{
    public partial class Location : Java.Lang.Object
    {
        public Location(string provider) { Provider = provider; }
        public Location(Location l) { Provider = l.Provider; Latitude = l.Latitude; Longitude = l.Longitude; }
        protected Location(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public string Provider { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public partial class Address : Java.Lang.Object
    {
        readonly Dictionary<int, string> lines = new Dictionary<int, string>();

        public Address(Java.Util.Locale locale) { Locale = locale; }
        protected Address(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Java.Util.Locale Locale { get; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Locality { get; set; }
        public string PostalCode { get; set; }
        public string AdminArea { get; set; }
        public string Thoroughfare { get; set; }
        public string GetAddressLine(int index) => lines.TryGetValue(index, out var l) ? l : null;
        public void SetAddressLine(int index, string line) { if (line == null) lines.Remove(index); else lines[index] = line; }
    }

    public partial class Geocoder : Java.Lang.Object
    {
        public Geocoder(Context context) { }
        protected Geocoder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public IList<Address> GetFromLocation(double latitude, double longitude, int maxResults) => new List<Address>();
        public Task<IList<Address>> GetFromLocationAsync(double latitude, double longitude, int maxResults) => Task.FromResult(GetFromLocation(latitude, longitude, maxResults));
        public IList<Address> GetFromLocationName(string locationName, int maxResults) => new List<Address>();
        public Task<IList<Address>> GetFromLocationNameAsync(string locationName, int maxResults) => Task.FromResult(GetFromLocationName(locationName, maxResults));
    }

    public partial class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";
        public const string PassiveProvider = "passive";

        internal LocationManager() { }
        protected LocationManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public bool IsProviderEnabled(string provider) => DeviceLocation(provider) != null;

        // Stand-in only: the device's location, from $ANDROID_MOCK_LOCATION ("latitude,longitude", read at each call),
        // or null when it is unset or not two numbers.
        public static Location DeviceLocation(string provider)
        {
            var parts = (System.Environment.GetEnvironmentVariable("ANDROID_MOCK_LOCATION") ?? "").Split(',');
            var c = System.Globalization.CultureInfo.InvariantCulture;
            if (parts.Length != 2 || !double.TryParse(parts[0], System.Globalization.NumberStyles.Float, c, out var lat)
                || !double.TryParse(parts[1], System.Globalization.NumberStyles.Float, c, out var lon)) return null;
            return new Location(provider) { Latitude = lat, Longitude = lon };
        }
    }
}
