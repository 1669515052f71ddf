/*
 * Wraps Google Play services location for one activity. The constructor builds and connects a
 * GoogleApiClient and prepares a high-accuracy request. When the connection arrives, OnConnected
 * calls startLocationUpdates, which subscribes this object to fused updates, and each non-null fix
 * reaches the caller through UserLocationChangeListener. Separately, RequestGPSSettings asks the
 * settings API whether the device can meet such a request, and OnResult shows the system
 * resolution dialog when it cannot. The permission and geocoding helpers are standalone calls made
 * by the activity.
 */
using System;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Gms.Location;
using Android.Gms.Common;
using Android.Gms.Common.Apis;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Manifest = Android.Manifest;
using Newtonsoft.Json;
using Android.Locations;
using System.Linq;
using static Android.Locations.LocationManager;

namespace CrossCarrier.Droid
{
    public class LocationUtilities : Java.Lang.Object, GoogleApiClient.IConnectionCallbacks, GoogleApiClient.IOnConnectionFailedListener, Android.Gms.Location.ILocationListener, Android.Gms.Common.Apis.IResultCallback
    {
        /// <summary>
        /// One request code is shared by the runtime permission request and the settings resolution
        /// dialog.
        /// </summary>
        private const int REQUEST_LOCATION = 0;
        GoogleApiClient googleApiClient;
        LocationRequest mLocationRequest;
        Activity activity;
        UserLocationChangeListener callback;
        /// <summary>
        /// Recomputed from the build fingerprint on each pass through startLocationUpdates that
        /// reaches the subscription. It stays false when the fingerprint is null.
        /// </summary>
        Boolean isEmulator;


        public LocationUtilities(Activity activity,UserLocationChangeListener callback)
        {
            this.callback = callback;
            this.activity = activity;

            googleApiClient = new GoogleApiClient.Builder(activity, this, this)
                                                 .AddApi(LocationServices.API)
                                                 .AddConnectionCallbacks(this)
                                                 .AddOnConnectionFailedListener(this)
                                                 .Build();
            // Connect returns before the connection exists. startLocationUpdates runs later from
            // OnConnected, and its null check on mLocationRequest covers a request that has not
            // been built yet.
            googleApiClient.Connect();
            createLocationRequest();
        }

        public void startLocationUpdates()
        {
            // Either coarse or fine permission is enough to proceed. With neither granted, the
            // method returns silently and no updates are requested.
            if (ContextCompat.CheckSelfPermission(activity, Manifest.Permission.AccessCoarseLocation) == Permission.Granted
                || ContextCompat.CheckSelfPermission(activity, Manifest.Permission.AccessFineLocation) == Permission.Granted)
            {
                // App has location permission so continue location updates
                if (googleApiClient.IsConnected && mLocationRequest != null)
                {
                    LocationServices.FusedLocationApi.RequestLocationUpdates(googleApiClient, mLocationRequest, this);
                    string fingerprint = Build.Fingerprint;
                    if (fingerprint != null)
                    {
                        // Substring match on the fingerprint: for example, any fingerprint
                        // containing "generic" counts as an emulator.
                        isEmulator = fingerprint.Contains("vbox") || fingerprint.Contains("generic") || fingerprint.Contains("vsemu");
                    }
                    if (isEmulator)
                    {
                        // The last known location goes to the callback without the null check that
                        // OnLocationChanged applies, so the listener can receive null here.
                        Android.Locations.Location lastLocation = LocationServices.FusedLocationApi.GetLastLocation(googleApiClient);
                        callback.OnLocationUpdate (lastLocation);
                    }
                }
            }
        }

        public void OnConnected(Bundle connectionHint)
        {
            startLocationUpdates();
        }

        public void OnConnectionFailed(ConnectionResult result)
        {
        }


        public void OnConnectionSuspended(int cause)
        {
        }

        /// <summary>
        /// Called by the fused provider at the pace set in createLocationRequest. Null fixes are
        /// dropped, so the callback sees only real locations.
        /// </summary>
        public void OnLocationChanged(Android.Locations.Location location)
        {
            if (location != null)
            {
                callback.OnLocationUpdate(location);
            }
        }

        /// <summary>
        /// Any exception from the state check or from Disconnect is caught and discarded, so the
        /// caller gets no signal of failure.
        /// </summary>
        public void disconnectGoogleApiClient()
        {
            try
            {
                if (googleApiClient.IsConnected)
                {
                    googleApiClient.Disconnect();

                }
            }
            catch (Exception e)
            {
              
            }
        }

        public void connectGoogleApiClient()
        {
            try
            {
                googleApiClient.Connect();
            }
            catch (Exception e)
            {
               
            }
        }

        /// <summary>
        /// Only the GPS provider is checked, so a device with network location on but GPS off
        /// returns false.
        /// </summary>
        public bool isLocationServicesEnabled()
        {
            //check if is locatio service enabled
            var locationManager = (LocationManager)Application.Context.GetSystemService(Application.LocationService);
            return locationManager.IsProviderEnabled(LocationManager.GpsProvider);
        }

        protected void createLocationRequest()
        {
            try
            {
                mLocationRequest = new LocationRequest();
                // Intervals are in milliseconds. 5000 asks for a fix about every 5 s, and the
                // fastest interval caps delivery at one per 5 s.
                mLocationRequest.SetInterval(5000);
                mLocationRequest.SetFastestInterval(5000);
                mLocationRequest.SetPriority(LocationRequest.PriorityHighAccuracy);
            }
            catch (Exception e)
            {
               
            }
        }

        public void RequestGPSSettings()
        {
            if (googleApiClient == null)
            {
                googleApiClient = new GoogleApiClient.Builder(activity)
                                   .AddApi(LocationServices.API)
                                   .AddConnectionCallbacks(this)
                                   .AddOnConnectionFailedListener(this)
                                   .Build();
                googleApiClient.Connect();

            }
            var locationRequest = LocationRequest.Create();
            locationRequest.SetPriority(LocationRequest.PriorityHighAccuracy);
            locationRequest.SetInterval(5000);
            locationRequest.SetFastestInterval(5000);
            LocationSettingsRequest.Builder builder = new
            LocationSettingsRequest.Builder().AddLocationRequest(locationRequest);

            builder.SetAlwaysShow(true);

            // The check completes asynchronously. Its outcome arrives in OnResult because this
            // object registers itself as the result callback.
            var result = LocationServices.SettingsApi.CheckLocationSettings(googleApiClient, builder.Build());

            result.SetResultCallback(this);
        }


        public void OnResult(Java.Lang.Object result)
        {
            var r = (LocationSettingsResult)result;
            var s = r.LocationSettingsStates;

            var status = r.Status;
            switch (status.StatusCode)
            {
                // Location can be enabled through a system dialog. Its outcome goes to the
                // activity's OnActivityResult under REQUEST_LOCATION.
                case LocationSettingsStatusCodes.ResolutionRequired:
                    try
                    {
                        status.StartResolutionForResult(activity, REQUEST_LOCATION);
                    }
                    catch (IntentSender.SendIntentException e)
                    {
                        // Ignore the error.
                    }
                    break;
                // Success, and any status code not listed, needs no action here.
                case LocationSettingsStatusCodes.Success:
                    break;
            }
        }



        public void RequestLocationPermission()
        {
            ActivityCompat.RequestPermissions(activity, new[] { Manifest.Permission.AccessCoarseLocation, Manifest.Permission.AccessFineLocation },
                               REQUEST_LOCATION);
        }

        public bool HasLocationPermission()
        {
            // Below API 23 permissions are granted at install time, so no runtime check applies
            // and the result is always true.
            if ((int)Build.VERSION.SdkInt < 23)
            {
                return true;
            }
            else
            {
                // Both fine and coarse permission must be granted for true.
                if ((ContextCompat.CheckSelfPermission(activity, Manifest.Permission.AccessFineLocation) == global::Android.Content.PM.Permission.Granted)
                    && (ContextCompat.CheckSelfPermission(activity, Manifest.Permission.AccessCoarseLocation) == global::Android.Content.PM.Permission.Granted))
                {
                    return true;
                }
                return false;
            }
        }

        public Address latlongToAddress(Android.Locations.Location location) {
            // Asks the Geocoder for at most one result. The call runs synchronously on the calling
            // thread, and the method returns null when no address is found.
            var addressList = new Geocoder(activity).GetFromLocation(location.Latitude, location.Longitude, 1);
            if (addressList != null && addressList.Count > 0) {
                return addressList[0];
            }
            return null;
        }
    }
}
