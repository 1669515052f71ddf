// Stand-in for Android.Content.Context (more of it, see Android.Content/Context.cs): the system services of
// Android.Locations and Android.Net, for GetSystemService to hand out (location and connectivity).
namespace Android.Content
{
    public abstract partial class Context
    {
        static Android.Locations.LocationManager locationManager;
        static Android.Net.ConnectivityManager connectivityManager;

        // Stand-in only: the service for a name of Android.Locations / Android.Net, or null.
        internal static Java.Lang.Object LocationOrConnectivityService(string name)
        {
            if (name == LocationService) return locationManager ?? (locationManager = new Android.Locations.LocationManager());
            if (name == ConnectivityService) return connectivityManager ?? (connectivityManager = new Android.Net.ConnectivityManager());
            return null;
        }
    }
}
