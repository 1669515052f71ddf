// Stand-in for Android.Gms.Location (fused location provider, location settings) of Google Play services on a device
// whose location is mocked: the device's location (LocationManager.DeviceLocation, from $ANDROID_MOCK_LOCATION) is the
// last location of a connected client and is delivered to each listener that asks for updates, and again to those still
// connected when location is turned on; the settings check answers Success while location is on, ResolutionRequired
// while it is off.
using System;
using System.Collections.Generic;
using Android.Gms.Common.Apis;
using Android.Runtime;

namespace Android.Gms.Location
{
    public partial interface ILocationListener : IJavaObject
    {
        void OnLocationChanged(Android.Locations.Location location);
    }

    public partial class LocationRequest : Java.Lang.Object
    {
        public const int PriorityHighAccuracy = 100;

        public LocationRequest() { }
        protected LocationRequest(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static LocationRequest Create() => new LocationRequest();
        public LocationRequest SetInterval(long millis) => this;
        public LocationRequest SetFastestInterval(long millis) => this;
        public LocationRequest SetPriority(int priority) => this;
    }

    public partial class LocationSettingsRequest : Java.Lang.Object
    {
        protected LocationSettingsRequest(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        LocationSettingsRequest() { }

        public partial class Builder : Java.Lang.Object
        {
            public Builder() { }
            protected Builder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public Builder AddLocationRequest(LocationRequest request) => this;
            public Builder SetAlwaysShow(bool show) => this;
            public LocationSettingsRequest Build() => new LocationSettingsRequest();
        }
    }

    public static partial class LocationSettingsStatusCodes
    {
        public const int Success = 0;
        public const int ResolutionRequired = 6;
        public const int SettingsChangeUnavailable = 8502;
    }

    public partial class LocationSettingsStates : Java.Lang.Object
    {
        public LocationSettingsStates() { }
        protected LocationSettingsStates(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public partial class LocationSettingsResult : Java.Lang.Object, IResult
    {
        public LocationSettingsResult(Statuses status, LocationSettingsStates states) { Status = status; LocationSettingsStates = states; }
        protected LocationSettingsResult(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Statuses Status { get; }
        public LocationSettingsStates LocationSettingsStates { get; }
    }

    public partial interface IFusedLocationProviderApi : IJavaObject
    {
        Android.Locations.Location GetLastLocation(GoogleApiClient client);
        PendingResult RequestLocationUpdates(GoogleApiClient client, LocationRequest request, ILocationListener listener);
    }

    public partial interface ISettingsApi : IJavaObject
    {
        PendingResult CheckLocationSettings(GoogleApiClient client, LocationSettingsRequest locationSettingsRequest);
    }

    public static partial class LocationServices
    {
        public static readonly Api API = new Api("LocationServices.API");
        public static readonly IFusedLocationProviderApi FusedLocationApi = new FusedServices();
        public static readonly ISettingsApi SettingsApi = new FusedServices();

        // Stand-in only: the device's location was turned on (Play services' dialog).
        internal static void LocationTurnedOn() => FusedServices.LocationTurnedOn();

        sealed class FusedServices : Java.Lang.Object, IFusedLocationProviderApi, ISettingsApi
        {
            static Android.Locations.Location Fused() => Android.Locations.LocationManager.DeviceLocation("fused");

            public Android.Locations.Location GetLastLocation(GoogleApiClient client) => client.IsConnected ? Fused() : null;

            public PendingResult RequestLocationUpdates(GoogleApiClient client, LocationRequest request, ILocationListener listener)
            {
                if (!client.IsConnected) throw new Java.Lang.IllegalStateException("GoogleApiClient is not connected yet.");
                lock (requests) requests.Add((client, listener));
                Deliver(client, listener);
                return new PendingResult(new Statuses(CommonStatusCodes.Success));
            }

            // The listeners that asked for updates; a listener hears of the location while its client stays connected.
            static readonly List<(GoogleApiClient client, ILocationListener listener)> requests = new List<(GoogleApiClient, ILocationListener)>();

            static void Deliver(GoogleApiClient client, ILocationListener listener) => Android.OS.Looper.MainLooper.Post(() =>
            {
                var location = Fused();
                if (client.IsConnected && location != null) listener.OnLocationChanged(location);
            });

            // The listeners still connected get the location turned on.
            public static void LocationTurnedOn()
            {
                lock (requests)
                {
                    requests.RemoveAll(r => !r.client.IsConnected);
                    foreach (var r in requests) Deliver(r.client, r.listener);
                }
            }

            public PendingResult CheckLocationSettings(GoogleApiClient client, LocationSettingsRequest locationSettingsRequest)
                => new PendingResult(new LocationSettingsResult(new Statuses(Fused() != null ? LocationSettingsStatusCodes.Success : LocationSettingsStatusCodes.ResolutionRequired),
                    new LocationSettingsStates()));
        }
    }
}
