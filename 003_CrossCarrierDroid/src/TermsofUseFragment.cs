/*
 * Hosts a web view that posts a sign-on form to the cost-estimator site and lets the user accept
 * or decline terms. OnCreateView shows a loading dialog and attaches the web view, then picks a
 * user type from the shared configuration. It also needs a zip code: it takes the stored address
 * zip if there is one, or else asks for location permission and polls for a device location.
 * LaunchLocalAuthorityWebView builds the form body and session cookie, posts to the secure
 * endpoint and dismisses the dialog. Accept swaps in the treatments fragment, decline finishes the
 * activity, and OnDestroy clears the static web view manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using CrossCarrier.Model;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Support.V7.App;
using Android.Webkit;
using Android.Widget;
using CrossCarrier.Services;
using Java.Lang;
using Org.Apache.Http.Util;
using Android.Content.PM;
using Android.Content;
using Android.Locations;
using System.Net.Http;
using CrossCarrier.HSID;
using Newtonsoft.Json;
using Android.Net;
using Microsoft.AppCenter.Crashes;
using Android.Support.V4.Content;
using CrossCarrier.Model.Configuration;
using Android.Support.V7.Widget;
using Android.Media;
using Android.Graphics;
using System.Timers;
using CrossCarrier.Enums;
using Android.Support.Design.Widget;
using Xamarin.Android.Net;
using Microsoft.AppCenter.Analytics;
using Android.Runtime;
using UrlResourceImageView;
using CrossCarrier.Droid.IHR;
using Android.Util;

namespace CrossCarrier.Droid
{
	public class TermsofUseFragment : ECC_AbstractFragment, EstimateCareCostDelegates, UserLocationChangeListener
    {
		
		/// <summary>
		/// The web view comes from Estimate_Care_Cost_WebView_Utils rather than the layout, so it
		/// is added to and removed from estimateCareListViewLinearLayout by hand.
		/// </summary>
		WebView webView;
        Estimate_Care_Cost_WebView_Utils mWebviewClient;
        Button accept;
        Button decline;
		public string mWebViewUrl;
		public string mTitle;
		TermsofUseActivity termsofUseActivity;
        string postBody;
		string headerParameter;
		LinearLayout estimateCareListViewLinearLayout;
		Android.Support.V7.App.AlertDialog dialogAlert = null;
		Android.Locations.Location currentLocation = null;
        LocationUtilities locationUtilities;
		/// <summary>
		/// Used as the request code both for the permission request and for the settings result
		/// checked in OnActivityResult.
		/// </summary>
		const int REQUEST_LOCATION = 0;
        /// <summary>
        /// Stays null until set from the stored address or by reverse geocoding; for C&amp;S and
        /// Dorlezo users an empty value ends the activity in LaunchLocalAuthorityWebView.
        /// </summary>
        string Zipcode = null;
        System.Timers.Timer timer = null;
        /// <summary>
        /// Counts location polling ticks; the fifth tick without a location launches the page
        /// anyway.
        /// </summary>
        int cnt = 0;

		string typeOfUser;
		string EmployeeID;

        public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate (Resource.Layout.Txt_and_conditions_Webview, container, false);
			estimateCareListViewLinearLayout = view.FindViewById<LinearLayout> (Resource.Id.gridView1);

			accept = view.FindViewById<Button> (Resource.Id.accept) as Button;
			decline = view.FindViewById<Button> (Resource.Id.decline) as Button;

			termsofUseActivity = (TermsofUseActivity)Activity;

		    accept.Click += acceptClicked;
		    decline.Click += declineClicked;
		    BrandManager.SetStandardPositiveButtonDrawable(accept, termsofUseActivity);
		    BrandManager.SetStandardNegativeButtonDrawable(decline, termsofUseActivity);
			
			// The dialog stays up until LaunchLocalAuthorityWebView or an error path calls
			// DismissAlert.
			dialogAlert = AlertUtils.DisplayLoadingDialog (Activity, "Loading...");
			dialogAlert.Show ();

			mWebviewClient = Estimate_Care_Cost_WebView_Utils.GetInstance (Activity, new WebView (Activity));
			mWebviewClient.setCurrentContext (termsofUseActivity);
			webView = mWebviewClient.webView;

			// The returned web view may still be attached to a previous parent, and adding a view
			// that already has a parent throws, so it is detached first.
			if (webView.Parent != null) {
				((ViewGroup)webView.Parent).RemoveView (webView);
			}
			estimateCareListViewLinearLayout.AddView (webView);

			if (Model.Configuration.Configuration.SharedConfiguration.IsAnyDorlezoUser())
			{
				typeOfUser = HCEUser.DORLEZO.ToString();
				// EmployeeID is left null for general users, who take the Hsid session path
				// instead of GetSessionCookie.
				EmployeeID = "DORLEZO2014";
			}
			else if(Model.Configuration.Configuration.SharedConfiguration.IsCandSUser())
			{
				typeOfUser = HCEUser.CNS.ToString();
				EmployeeID = "GENERIC2014";
			}
			else
			{
				typeOfUser = HCEUser.GENERAL.ToString();
			}

			locationUtilities = new LocationUtilities(termsofUseActivity, this);

			// A stored zip skips location entirely; otherwise the page loads only after
			// allowCurrentLocation, the permission callback or the settings result.
			if (Model.Configuration.Configuration.SharedConfiguration.User.Address != null
				&& !string.IsNullOrEmpty(Model.Configuration.Configuration.SharedConfiguration?.User?.Address?.Zipcode))
			{
				Zipcode = Model.Configuration.Configuration.SharedConfiguration?.User?.Address?.Zipcode;
				LaunchLocalAuthorityWebView();
			}
			else{
				allowCurrentLocation ();
			}
			return view;
		}

		/// <summary>
		/// Works as a chain: a missing permission ends here and resumes in
		/// OnRequestPermissionsResult, and disabled services end in RequestGPSSettings, whose
		/// result arrives in OnActivityResult. If currentLocation is already set, none of the
		/// branches does anything.
		/// </summary>
		async void allowCurrentLocation()
		{
			if (!locationUtilities.HasLocationPermission())
			{
				RequestPermissions (new string[] { Android.Manifest.Permission.AccessCoarseLocation, Android.Manifest.Permission.AccessFineLocation }, REQUEST_LOCATION);
			} 
			else if (!locationUtilities.isLocationServicesEnabled()) 
			{
				locationUtilities.RequestGPSSettings ();
			} 
			else if (currentLocation == null)
			{
				timer = new System.Timers.Timer ();
				timer.Interval = 1000;
				// With AutoReset off, each tick fires once and restarts itself only while no
				// location has arrived.
				timer.AutoReset = false;
				timer.Elapsed += (object sender, ElapsedEventArgs e) => 
				{
					// Elapsed is raised off the UI thread, so the geocoder and the web view work
					// are marshalled back to it.
					termsofUseActivity.RunOnUiThread(() =>
					{
						try
						{
							timer.Stop();
							// Example: if OnLocationUpdate fires 2.5 s in, tick 3 sees
							// currentLocation; if it never fires, ticks 1 to 4 restart updates and
							// tick 5 launches without a zip.
							cnt = cnt + 1;
							
							if (currentLocation != null)
							{
								var lat = currentLocation.Latitude;
								var log = currentLocation.Longitude;
								
								// Only the first result's postal code is used;
								// LaunchLocalAuthorityWebView geocodes the same location again and
								// overwrites Zipcode.
								var addresslist = new Geocoder (Context).GetFromLocation (lat, log, 2);
								if (addresslist != null && addresslist.Count > 0) {	
									Zipcode = addresslist [0]?.PostalCode;
								}
								LaunchLocalAuthorityWebView();				
							} 
							else if (cnt < 5)
							{
								locationUtilities.startLocationUpdates ();
								timer.Start();
							} 
							else 
							{
								LaunchLocalAuthorityWebView();
							}
						}
						catch(System.Exception)
						{
							DismissAlert ();
							Activity?.Finish ();
						}
					});
				};
				timer.Start ();
			}
		}

		/// <summary>
		/// Safe to call more than once: it checks IsShowing, and if the underlying Java dialog is
		/// already gone, the catch drops the reference instead.
		/// </summary>
		void DismissAlert ()
		{
			try 
			{
				if (dialogAlert != null && dialogAlert.IsShowing) {
					dialogAlert.Dismiss ();
				}
			}
			catch(ObjectDisposedException ex)
			{
				dialogAlert = null;
			}
			catch (Java.Lang.Exception ex) 
			{
				dialogAlert = null;
			}
		}

	    public async void LaunchLocalAuthorityWebView()
	    {
	        string EmpId = string.Empty;
	        // When a location exists, its geocoded postal code replaces any zip set earlier, even
	        // with null if no address comes back.
	        if (currentLocation != null && Context != null)
	        {
	            var lat = currentLocation.Latitude;
	            var log = currentLocation.Longitude;

	            var addresslist =
	                await new Geocoder(Context).GetFromLocationAsync(lat, log, maxResults: 10);
	            Zipcode = addresslist?.FirstOrDefault()?.PostalCode;
	        }

	        if (Model.Configuration.Configuration.SharedConfiguration.IsCandSUser() ||
	            Model.Configuration.Configuration.SharedConfiguration.IsAnyDorlezoUser())
	        {
	            // The same EmployeeID is passed as both arguments; with no cookie value, the
	            // header cookie becomes an empty string.
	            var cookie = (await App.Resolve<IHealthcareCostEstimatorLoginService>()
	                               .GetSessionCookie(EmployeeID, EmployeeID))?.Data;

	            if (cookie?.Value != null)
	            {
	                headerParameter = $"SMSESSION={cookie.Value}";
	            }
	            else
	            {
	                headerParameter = "";
	            }
	        }
	        else
	        {
	            headerParameter = $"SMSESSION={Hsid.Instance.SmSession}";
	        }
	        if (Model.Configuration.Configuration.SharedConfiguration.IsAnyDorlezoUser() || Model.Configuration.Configuration.SharedConfiguration.IsCandSUser())
			{
				if (Model.Configuration.Configuration.SharedConfiguration.IsCandSUser()) {
						EmpId = "GENERIC2014";
				}
				else if (Model.Configuration.Configuration.SharedConfiguration.IsAnyDorlezoUser()) {
						EmpId = "DORLEZO2014";
				}
				// These users send fixed placeholder subscriber fields, so the zip code is the
				// only location data, and without it the page is not loaded.
				if(string.IsNullOrEmpty(Zipcode))
				{
					DismissAlert ();
					Activity?.Finish ();
					return;
				}
				postBody = $"customURL=true&SubscriberID=999999999&requestIDLookup=false&PolicyNumber=1234567&" +
				$"FirstName=GENERIC&DateOfBirth=2000-01-01&EmployerId={EmpId}&ZipCode={System.Net.WebUtility.UrlEncode(Zipcode)}&UserID=&" +
				$"UserRole={"CONSUMER"}&ApplicationSource={"H4Me"}&clientVersion={"v6"}";
			}
			else
			{
				// Profile fields are URL-encoded, so a zip of "123 45" is sent as "123+45"; the
				// birth date is written as yyyy-MM-dd and needs no encoding.
				postBody = $"customURL=true&SubscriberID={ System.Net.WebUtility.UrlEncode(Model.Configuration.Configuration.SharedConfiguration.User.EmployeeID)}&" +
					$"requestIDLookup=false&PolicyNumber={ System.Net.WebUtility.UrlEncode(Model.Configuration.Configuration.SharedConfiguration.User.GroupNumber)}&" +
					$"FirstName={ System.Net.WebUtility.UrlEncode(Model.Configuration.Configuration.SharedConfiguration.User.FirstName)}&" +
					$"DateOfBirth={ Model.Configuration.Configuration.SharedConfiguration.User.DateOfBirth.ToString("yyyy-MM-dd")}&" +
					$"EmployerId={ "uhctce2009" }&" + $"ZipCode={ System.Net.WebUtility.UrlEncode(Zipcode) }&" + $"UserID={System.Net.WebUtility.UrlEncode(Hsid.Instance.Username)}&" +
						$"UserRole={"CONSUMER"}&ApplicationSource={"H4Me"}&clientVersion={"v6"}";
			}
			CookieSyncManager.CreateInstance(Activity);
				CookieManager cookieManager = CookieManager.Instance;
				cookieManager.SetAcceptCookie(true);

				// All existing cookies are removed before the session cookie is set, so only
				// headerParameter is present for the secure path when the post is made.
				cookieManager.RemoveAllCookie();
				CookieSyncManager.Instance.Sync();

				cookieManager.SetCookie(EnvManager.Instance.HCCEUrl() + "/ctmobile/secure/", headerParameter);
				CookieSyncManager.Instance.Sync();
			
				// The form body goes out as the POST payload; the web view's own client handles
				// the page from here.
				webView.PostUrl(EnvManager.Instance.HCCEUrl() + "/ctmobile/secure/m.sso", EncodingUtils.GetBytes(postBody, "BASE64"));

				DismissAlert(); 

		}
		 public void acceptClicked (object sender, EventArgs e)
        {
            // Detaching the web view before the fragment is replaced lets the next screen attach
            // the same instance.
            estimateCareListViewLinearLayout.RemoveView (webView);

			var trmsandconditions = new ECC_TreatmentsAndConditionsFragment ();
			var ft = termsofUseActivity.SupportFragmentManager.BeginTransaction();
			ft.Replace(Resource.Id.linearLayout1, trmsandconditions);
			ft.Commit();            
        }

        public void declineClicked (object sender, EventArgs e)
        {
        	// The web view client is told of the decline before the whole activity is closed.
        	mWebviewClient.declineTermsAndCondition ();
            termsofUseActivity.Finish ();
        }

		public override void OnRequestPermissionsResult (int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
		{
			if (requestCode == REQUEST_LOCATION) 
			{
				// A denied or cancelled request does nothing further, so the loading dialog stays
				// up with no page loaded.
				if (grantResults != null && grantResults.Length > 0 && grantResults [0] == Android.Content.PM.Permission.Granted) 
				{
					if (!locationUtilities.isLocationServicesEnabled()) 
					{
						locationUtilities.RequestGPSSettings ();
						allowCurrentLocation ();
					} else 
					{
						locationUtilities.startLocationUpdates ();
						allowCurrentLocation ();
					}
				}
			}
		}

		public override void OnActivityResult (int requestCode, int resultCode, Android.Content.Intent data)
		{
			base.OnActivityResult (requestCode, resultCode, data);
			// A result code of -1 is Activity.RESULT_OK; it goes straight to the page load, which
			// geocodes currentLocation if it has been set by then.
			if (requestCode == REQUEST_LOCATION && resultCode == -1) 
			{
				LaunchLocalAuthorityWebView ();
			}
		}

        //EstimateCareCostDelegates 
        public void hcceNotificationReceived(NotificationDTO notificationData)
        {
            
        }

        /// <summary>
        /// These callbacks, like the one above, have empty bodies, so web view notifications,
        /// errors, ready events and load failures cause no action here.
        /// </summary>
        public void hcceErrorReceived(string error)
        {
            
        }

        public void hcceViewReady(string webviewName, Dictionary<string, string> data)
        {
            
        }

        public void handleWebViewFailureLoading(string error)
        {
        }

        /// <summary>
        /// The override is empty, so back presses routed through this method have no effect on this
        /// fragment.
        /// </summary>
        public override void handleBackButton ()
		{
			
		}

		public void OnLocationUpdate(Android.Locations.Location location)
		{
			// Only stores the location; the polling timer is what notices it and starts the page
			// load.
			currentLocation = location;

			locationUtilities.disconnectGoogleApiClient();
		}

		/// <summary>
		/// Detaches the web view and clears the static manager's cache, form data and history, then
		/// drops the reference so no session data is left for the next user of the manager.
		/// </summary>
		public override void OnDestroy ()
		{
			DismissAlert ();
			dialogAlert = null;

			base.OnDestroy ();
			if (webView.Parent != null) 
			{
				((ViewGroup)webView.Parent).RemoveView (webView);
			}

			if (Estimate_Care_Cost_WebView_Utils.hcceWebViewMngr != null) 
			{
				Estimate_Care_Cost_WebView_Utils.hcceWebViewMngr.webView.ClearCache(true);
				Estimate_Care_Cost_WebView_Utils.hcceWebViewMngr.webView.ClearFormData();
				Estimate_Care_Cost_WebView_Utils.hcceWebViewMngr.webView.ClearHistory();
				Estimate_Care_Cost_WebView_Utils.hcceWebViewMngr = null;
			}
		}
    }
}
