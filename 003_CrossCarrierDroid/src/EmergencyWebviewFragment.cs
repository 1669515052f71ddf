/*
 * Loads an emergency local-authority page in a WebView, adding the device coordinates to the URL
 * when it can. OnCreateView sets up the WebView, the user headers and the title, then either asks
 * for location permission, asks to turn on location services, or starts loading.
 * OnRequestPermissionsResult and OnActivityResult resume that flow after the system dialogs.
 * LaunchLocalAuthorityWebView shows a loading dialog and, while OnLocationUpdate has delivered no
 * fix, polls once a second with a timer. After five ticks it gives up and loads the plain URL. The
 * dialog, timer and tick count are fields shared by these methods.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using Android.Webkit;
using Android.Provider;
using Android.Net;
using Android.Graphics;
using Newtonsoft.Json;
using CrossCarrier.Model.Configuration;

namespace CrossCarrier.Droid
{
    public class EmergencyWebviewFragment : Android.Support.V4.App.Fragment, UserLocationChangeListener
    {
        /// <summary>
        /// Request code compared in both result callbacks to recognise the location permission and
        /// settings results.
        /// </summary>
        const int REQUEST_LOCATION = 0;

        /// <summary>
        /// Sent as extra HTTP headers on every LoadUrl call in this fragment.
        /// </summary>
        Dictionary<string, string> userInfo = new Dictionary<string, string>();

        private WebView mGlobalMeWebView;
        private WebViewClientUtils mWebviewClient;
        private EmergencyWebViewActivity mActivity;
        public string mWebViewUrl;
        public string mTitle;
        EmergencyWebViewActivity activity;
        LocationUtilities locationUtilities;
        Android.Locations.Location currentLocation;

        /// <summary>
        /// Android recreates fragments through this parameterless constructor, which leaves
        /// mActivity unset until OnCreate fills it from Activity.
        /// </summary>
        public EmergencyWebviewFragment()
        {
        }

        public EmergencyWebviewFragment(Activity activity)
        {
            mActivity = (EmergencyWebViewActivity)activity;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Keeps the activity passed to the constructor if there was one. Either way, the cast
            // requires an EmergencyWebViewActivity host.
            mActivity = mActivity ?? (EmergencyWebViewActivity)Activity;
        }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            activity = (EmergencyWebViewActivity)this.Activity;
            locationUtilities = new LocationUtilities(this.Activity, this);
            var view = inflater.Inflate(Resource.Layout.WebviewFragment, container, false);

            mGlobalMeWebView = view.FindViewById<WebView>(Resource.Id.GlobalMeWebView);

            // Shares the WebView with the host activity.
            mActivity.mWebview = mGlobalMeWebView;

            //call the web client methods 
            mWebviewClient = new WebViewClientUtils(mActivity);
            mWebviewClient.mProgressIndicator = view.FindViewById<LinearLayout>(Resource.Id.progressIndicator);

            mGlobalMeWebView.Settings.JavaScriptEnabled = true;

            mGlobalMeWebView.SetWebViewClient(mWebviewClient);

            // These Add calls throw if a key is already present, so they assume a fresh dictionary
            // when the view is created.
            userInfo.Add("firstName", Configuration.SharedConfiguration.User.FirstName);
            userInfo.Add("lastName", Configuration.SharedConfiguration.User.LastName);

            var dob = Configuration.SharedConfiguration.GetDateOfBirthDisplay("yyyy-MM-dd");

            userInfo.Add("dordedexDateOfBirth", dob);
            userInfo.Add("dordedexEEID", Configuration.SharedConfiguration.User.EmployeeID);

            // set the title at the top of the app
            if (mTitle != null)
            {
                if (Activity is BaseActivityActionBarActivity)
                {
                    ((BaseActivityActionBarActivity)(Activity)).SetToolbarTitleAndContentDescription(mTitle);
                }
            }
            else {
                if (Activity is BaseActivityActionBarActivity)
                {
                    ((BaseActivityActionBarActivity)(Activity)).SetToolbarTitleAndContentDescription("");
                }
            }

            // Only one branch runs. Missing permission asks for it, and services turned off asks
            // to enable them; only with both in place does the page load from here. The other
            // cases continue in the result callbacks.
            if (!locationUtilities.HasLocationPermission())
            {
                locationUtilities.RequestLocationPermission();
            }
            // if gps is not enabled 
            else if (!locationUtilities.isLocationServicesEnabled())
            {
                locationUtilities.RequestGPSSettings();
            }
            else 
            {
                LaunchLocalAuthorityWebView();
            }
        
            return view;
        }

        /// <summary>
        /// Stores the fix, which LaunchLocalAuthorityWebView reads directly or on a timer tick. The
        /// Google API client is disconnected after this one update.
        /// </summary>
        public void OnLocationUpdate(Android.Locations.Location location)
        {
            currentLocation = location;
            locationUtilities.disconnectGoogleApiClient();
        }

        private void LaunchLocalAuthorityWebView()
        {
            alert = AlertUtils.DisplayLoadingDialog(activity, "Loading");
            alert.Show();

            // Without permission and location services, no fix is waited for and the page loads
            // without coordinates.
            if (locationUtilities.HasLocationPermission() && locationUtilities.isLocationServicesEnabled())
            {
                if(currentLocation != null)
                {
                    double latitude = currentLocation.Latitude;
                    double longitude = currentLocation.Longitude;

                    // Invariant culture keeps a dot as the decimal separator in any locale. For
                    // example, latitude 48.85 and longitude 2.35 give
                    // url?latitude=48.85&longitude=2.35.
                    mGlobalMeWebView.LoadUrl(mWebViewUrl + "?latitude=" + latitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + "&longitude=" + longitude.ToString(System.Globalization.CultureInfo.InvariantCulture), userInfo);
                    DismissDialog();
                    return;
                }

                // With no fix yet, a one-second timer is used. AutoReset is false, so each tick
                // must restart it explicitly.
                timer = new System.Timers.Timer(1000);
                timer.AutoReset = false;
                timer.Elapsed += (Object sender, System.Timers.ElapsedEventArgs e) => {

                        // Elapsed fires on a thread-pool thread, so the WebView and dialog are
                        // touched only inside RunOnUiThread.
                        activity.RunOnUiThread(() => {
                        try{
                            timer.Stop();
                            cnt += 1;
                            if(currentLocation != null)
                            {
                                double latitude = currentLocation.Latitude;
                                double longitude = currentLocation.Longitude;
                                mGlobalMeWebView.LoadUrl(mWebViewUrl + "?latitude=" + latitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + "&longitude=" + longitude.ToString(System.Globalization.CultureInfo.InvariantCulture), userInfo);
                                DismissDialog();
                            }
                            else if(cnt < 5){
                                locationUtilities.RequestGPSSettings();
                                timer.Start();
                            }
                            else{
                                mGlobalMeWebView.LoadUrl(mWebViewUrl, userInfo);
                                DismissDialog();
                            }
                        }
                        catch (Exception)
                        {
                            // Any exception on a tick falls back to the plain URL and closes the
                            // dialog.
                            mGlobalMeWebView.LoadUrl(mWebViewUrl, userInfo);
                            DismissDialog();
                        }
                    });

                    };
                    timer.Start();
                } 
            else
            {
                mGlobalMeWebView.LoadUrl(mWebViewUrl, userInfo);
                DismissDialog();
            }
        }

        public override void OnStop()
        {
            base.OnStop();
            // Stops further ticks once the fragment is stopped. timer is null if the polling path
            // never ran.
            if(timer != null){
                timer.Stop();
            }
        }

        private void DismissDialog()
        {
            if (alert != null && alert.IsShowing)
            {
                alert.Dismiss();
            }
        }

        public override void OnDestroy()
        {
            // The loading dialog is dismissed and released before the fragment is destroyed.
            DismissDialog();
            alert = null;

            base.OnDestroy();
        }

        public override void OnRequestPermissionsResult(int requestCode, String[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            if(requestCode == REQUEST_LOCATION)
            {
                // An empty grantResults array counts as denied and loads the page without
                // coordinates.
                if (grantResults.Length > 0 && grantResults[0] == Android.Content.PM.Permission.Granted)
                {
                    if (!locationUtilities.isLocationServicesEnabled())
                    {
                        // Location updates are not started on this branch.
                        // LaunchLocalAuthorityWebView therefore loads the plain URL unless
                        // location services are already on when it runs.
                        locationUtilities.RequestGPSSettings();
                        LaunchLocalAuthorityWebView();
                    }
                    else 
                    {
                        // Updates are started before launching, so OnLocationUpdate can supply
                        // currentLocation while the timer polls.
                        locationUtilities.startLocationUpdates();
                        LaunchLocalAuthorityWebView();
                    }
                }
                else 
                {
                    mGlobalMeWebView.LoadUrl(mWebViewUrl, userInfo);
                }
            }
        }

        public override void OnActivityResult(int requestCode, int resultCode, Android.Content.Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == REQUEST_LOCATION)
            {
                if (resultCode == (int)Android.App.Result.Ok)
                {
                    //if user says yes on gps settings dialog 
                    LaunchLocalAuthorityWebView();
                }
                else
                {
                    // Declining the settings request loads the page without coordinates.
                    mGlobalMeWebView.LoadUrl(mWebViewUrl, userInfo);
                }
            }
        }

        private Android.Support.V7.App.AlertDialog alert;
        private System.Timers.Timer timer;
        private int cnt = 0;
    }
}
