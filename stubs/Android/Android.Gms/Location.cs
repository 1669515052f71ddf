// Stand-in for Android.Gms.Location (fused location provider, location settings) without Google Play services:
// no last location, no updates, settings checks answer "API not connected".
using System;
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
        public static readonly IFusedLocationProviderApi FusedLocationApi = new NoServices();
        public static readonly ISettingsApi SettingsApi = new NoServices();

        sealed class NoServices : Java.Lang.Object, IFusedLocationProviderApi, ISettingsApi
        {
            public Android.Locations.Location GetLastLocation(GoogleApiClient client) => null;
            public PendingResult RequestLocationUpdates(GoogleApiClient client, LocationRequest request, ILocationListener listener)
                => new PendingResult(new Statuses(CommonStatusCodes.ApiNotConnected));
            public PendingResult CheckLocationSettings(GoogleApiClient client, LocationSettingsRequest locationSettingsRequest)
                => new PendingResult(new LocationSettingsResult(new Statuses(CommonStatusCodes.ApiNotConnected), null));
        }
    }
}
