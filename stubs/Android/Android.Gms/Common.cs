// Stand-in for Google Play services' base (Android.Gms.Common, Android.Gms.Common.Apis) on a device that has
// Google Play services: availability says Success, a GoogleApiClient connects (its callbacks hear OnConnected on the
// UI thread) and calls made through it answer (Android.Gms.Location).
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Gms.Common
{
    public partial class ConnectionResult : Java.Lang.Object
    {
        public const int Success = 0;
        public const int ServiceMissing = 1;

        public ConnectionResult(int statusCode) { ErrorCode = statusCode; }
        protected ConnectionResult(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int ErrorCode { get; }
        public bool IsSuccess => ErrorCode == Success;
        public bool HasResolution => false;
    }

    public partial class GoogleApiAvailability : Java.Lang.Object
    {
        GoogleApiAvailability() { }
        protected GoogleApiAvailability(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();
        public virtual int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;
    }
}

namespace Android.Gms.Common.Apis
{
    public partial class Api : Java.Lang.Object
    {
        public Api(string name) { Name = name; }
        protected Api(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        // Stand-in only: which API it is.
        public string Name { get; }
    }

    public partial interface IResult : IJavaObject
    {
        Statuses Status { get; }
    }

    public partial interface IResultCallback : IJavaObject
    {
        void OnResult(Java.Lang.Object result);
    }

    public static partial class CommonStatusCodes
    {
        public const int Success = 0;
        public const int ApiNotConnected = 17;
    }

    // Xamarin's name for com.google.android.gms.common.api.Status.
    public partial class Statuses : Java.Lang.Object, IResult
    {
        public Statuses(int statusCode) { StatusCode = statusCode; }
        protected Statuses(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int StatusCode { get; }
        public bool IsSuccess => StatusCode == CommonStatusCodes.Success;
        public bool HasResolution => false;
        Statuses IResult.Status => this;
        // Play services' own dialog that asks to turn the device's location on (a settings check that needs it): "No thanks"
        // answers the activity's request with RESULT_CANCELED, "OK" turns the device's location on and answers RESULT_OK.
        public void StartResolutionForResult(Activity activity, int requestCode)
        {
            new AlertDialog.Builder(activity).SetMessage("For a better experience, turn on device location, which uses Google's location service.")
                .SetNegativeButton("No thanks", (s, e) => activity.PerformActivityResult(requestCode, Result.Canceled, null))
                .SetPositiveButton("OK", (s, e) => { Android.Locations.LocationManager.TurnLocationOn(); Android.Gms.Location.LocationServices.LocationTurnedOn(); activity.PerformActivityResult(requestCode, Result.Ok, null); }).Show();
        }
    }

    // A result that is there at once; SetResultCallback hands it to the callback on the UI thread.
    public partial class PendingResult : Java.Lang.Object
    {
        readonly Java.Lang.Object result;

        public PendingResult(Java.Lang.Object result) { this.result = result; }
        protected PendingResult(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public void SetResultCallback(IResultCallback callback)
        {
            if (callback == null) return;
            var looper = Looper.MainLooper;
            if (looper != null) looper.Post(() => callback.OnResult(result)); else callback.OnResult(result);
        }
    }

    public abstract partial class GoogleApiClient : Java.Lang.Object
    {
        protected GoogleApiClient() { }
        protected GoogleApiClient(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract bool IsConnected { get; }
        public abstract void Connect();
        public abstract void Disconnect();

        public partial interface IConnectionCallbacks : IJavaObject
        {
            void OnConnected(Bundle connectionHint);
            void OnConnectionSuspended(int cause);
        }

        public partial interface IOnConnectionFailedListener : IJavaObject
        {
            void OnConnectionFailed(ConnectionResult result);
        }

        public partial class Builder : Java.Lang.Object
        {
            readonly List<IConnectionCallbacks> connectedListeners = new List<IConnectionCallbacks>();

            public Builder(Context context) { }
            public Builder(Context context, IConnectionCallbacks connectedListener, IOnConnectionFailedListener connectionFailedListener)
            {
                AddConnectionCallbacks(connectedListener);
            }
            protected Builder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public Builder AddApi(Api api) => this;
            public Builder AddConnectionCallbacks(IConnectionCallbacks listener)
            {
                if (listener != null && !connectedListeners.Contains(listener)) connectedListeners.Add(listener);
                return this;
            }
            public Builder AddOnConnectionFailedListener(IOnConnectionFailedListener listener) => this;
            public GoogleApiClient Build() => new ServicesClient(connectedListeners.ToArray());
        }

        // Connect() connects at the next turn of the UI thread and calls OnConnected; Disconnect() ends it.
        sealed class ServicesClient : GoogleApiClient
        {
            readonly IConnectionCallbacks[] connectedListeners;
            bool connecting, connected;
            public ServicesClient(IConnectionCallbacks[] connectedListeners) { this.connectedListeners = connectedListeners; }

            public override bool IsConnected => connected;
            public override void Disconnect() { connecting = connected = false; }
            public override void Connect()
            {
                if (connecting || connected) return;
                connecting = true;
                Action done = () =>
                {
                    if (!connecting) return;
                    connecting = false;
                    connected = true;
                    foreach (var l in connectedListeners) if (connected) l.OnConnected(null);
                };
                if (Looper.MainLooper != null) Looper.MainLooper.Post(done); else done();
            }
        }
    }
}
