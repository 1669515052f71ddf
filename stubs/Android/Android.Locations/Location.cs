// Stand-in for Android.Locations.Location, Address, Geocoder and LocationManager as seen on a device whose location
// is mocked (as on an emulator): the providers are on when location is on ($ANDROID_LOCATION not "off") and
// $ANDROID_MOCK_LOCATION ("latitude,longitude") gives the device's location, off when it does not; the geocoder answers
// from the places of $ANDROID_GEOCODER_PLACES (a name: the places holding its words; a location: the nearest place).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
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

        // the nearest place's address
        public IList<Address> GetFromLocation(double latitude, double longitude, int maxResults)
            => Places().OrderBy(a => Math.Pow(a.Latitude - latitude, 2) + Math.Pow((a.Longitude - longitude) * Math.Cos(latitude * Math.PI / 180), 2)).Take(Math.Min(1, maxResults)).ToList();
        public Task<IList<Address>> GetFromLocationAsync(double latitude, double longitude, int maxResults) => Task.FromResult(GetFromLocation(latitude, longitude, maxResults));
        // the places that hold each word of the name (their name, city, state or ZIP)
        public IList<Address> GetFromLocationName(string locationName, int maxResults)
        {
            var words = Words(locationName);
            return Places().Where(a => words.Length > 0 && words.All(Words(a.GetAddressLine(0)).Contains)).Take(maxResults).ToList();
        }
        public Task<IList<Address>> GetFromLocationNameAsync(string locationName, int maxResults) => Task.FromResult(GetFromLocationName(locationName, maxResults));

        static string[] Words(string text) => Regex.Split((text ?? "").ToLowerInvariant(), @"[^\p{L}\p{N}]+").Where(w => w.Length > 0).ToArray();

        // Stand-in only: the geocoder's backend, the places of $ANDROID_GEOCODER_PLACES (read at each call), one a line:
        // "<name>, <city>, <state> <ZIP>; <latitude>,<longitude>"; a line not of that form is skipped.
        static IEnumerable<Address> Places()
        {
            var c = System.Globalization.CultureInfo.InvariantCulture;
            foreach (var line in (System.Environment.GetEnvironmentVariable("ANDROID_GEOCODER_PLACES") ?? "").Split('\n'))
            {
                var m = Regex.Match(line, @"^\s*(.+?),\s*(.+?),\s*(.+?)\s+(\S+)\s*;\s*(\S+)\s*,\s*(\S+)\s*$");
                if (!m.Success || !double.TryParse(m.Groups[5].Value, System.Globalization.NumberStyles.Float, c, out var lat)
                    || !double.TryParse(m.Groups[6].Value, System.Globalization.NumberStyles.Float, c, out var lon)) continue;
                var address = new Address(Java.Util.Locale.Us) { Thoroughfare = m.Groups[1].Value, Locality = m.Groups[2].Value, AdminArea = m.Groups[3].Value,
                    PostalCode = m.Groups[4].Value, Latitude = lat, Longitude = lon };
                address.SetAddressLine(0, m.Groups[1].Value + ", " + m.Groups[2].Value + ", " + m.Groups[3].Value + " " + m.Groups[4].Value);
                yield return address;
            }
        }
    }

    public partial class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";
        public const string PassiveProvider = "passive";

        internal LocationManager() { }
        protected LocationManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public bool IsProviderEnabled(string provider) => DeviceLocation(provider) != null;

        // Stand-in only: the device's location setting, $ANDROID_LOCATION ("off": off, else on; read at each call);
        // turning it on (Play services' dialog) sets it "on".
        public static bool LocationOn => System.Environment.GetEnvironmentVariable("ANDROID_LOCATION") != "off";
        public static void TurnLocationOn() => System.Environment.SetEnvironmentVariable("ANDROID_LOCATION", "on");

        // Stand-in only: the device's location, from $ANDROID_MOCK_LOCATION ("latitude,longitude", read at each call),
        // or null when location is off or the place is unset or not two numbers.
        public static Location DeviceLocation(string provider)
        {
            if (!LocationOn) return null;
            var parts = (System.Environment.GetEnvironmentVariable("ANDROID_MOCK_LOCATION") ?? "").Split(',');
            var c = System.Globalization.CultureInfo.InvariantCulture;
            if (parts.Length != 2 || !double.TryParse(parts[0], System.Globalization.NumberStyles.Float, c, out var lat)
                || !double.TryParse(parts[1], System.Globalization.NumberStyles.Float, c, out var lon)) return null;
            return new Location(provider) { Latitude = lat, Longitude = lon };
        }
    }
}
