using Android.Content;
using Android.Net;

namespace CrossCarrier.Droid
{
    public static class NetworkUtilities
    {
        public static bool isNetworkAvailable(Context context)
        {
            var connectivity = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
            var network = connectivity?.ActiveNetworkInfo;
            return network != null && network.IsConnected;
        }
    }
}
