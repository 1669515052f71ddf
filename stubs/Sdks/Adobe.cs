// Stand-in for Adobe Mobile Services (Com.Adobe.Mobile, the ADBMobile Xamarin.Android binding): analytics calls are
// accepted and dropped, as on a device where the service is not set up.
using System.Collections.Generic;

namespace Com.Adobe.Mobile
{
    public static class Analytics
    {
        public static void TrackState(string state, IDictionary<string, Java.Lang.Object> contextData) { }
        public static void TrackAction(string action, IDictionary<string, Java.Lang.Object> contextData) { }
    }

    public static class Config
    {
        // The SDK's version (the app sends 4.4.2 as its Adobe version).
        public static string Version => "4.4.2";
    }

    public static class Visitor
    {
        // No Experience Cloud id is assigned without the service.
        public static string MarketingCloudId => null;
    }
}
