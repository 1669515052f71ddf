/*
 * Lets the user pick a new location inside the shared estimate web view and routes the page's
 * callbacks. OnCreateView takes the web view from Estimate_Care_Cost_WebView_Utils.GetInstance,
 * detaches it from any previous parent and adds it to content_frame. Page events reach
 * hcceNotificationReceived. A typed zip code goes straight to the page's getLocation. A city and
 * state are first turned into a postal code by getZipCode with Android's Geocoder and then passed
 * to getCityState. When the page reports a new view, hcceViewReady swaps in the care path list or
 * the treatments fragment, detaching the web view first.
 */
using System;
using System.Collections.Generic;
using Android.Locations;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Java.IO;
using CrossCarrier.HSID;

namespace CrossCarrier.Droid
{
    public class ECC_ChangeLocation_Fragment : ECC_AbstractFragment, EstimateCareCostDelegates
    {
		TextView txtViewAlert;
		private Android.App.AlertDialog dialog;
		Android.Views.View viewSprtr;
		/// <summary>
		/// Both flags are read from the arguments in OnCreate and stay false when a key or the
		/// whole bundle is absent; together they decide whether OnCreateView shows the zip code
		/// alert.
		/// </summary>
		bool isFromTerms;
		bool isdontallow;
		/// <summary>
		/// mPostalCode is reset at the start of each getZipCode; city and state keep the last
		/// USE_CITYSTATE_CLICK values, with state possibly cut to its bracketed code.
		/// </summary>
		string mPostalCode;
		private string city;
		private string state;

		TermsofUseActivity termsofUseActivity;

		LinearLayout fragmentContainer;
		Estimate_Care_Cost_WebView_Utils mWebviewClient;
		WebView webView;
		Bundle args;

		public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);


			args = this.Arguments;
			if (args != null)
			{
				isFromTerms = args.GetBoolean("isFromTerms", false);
				isdontallow = args.GetBoolean("isdontallow", false);
			}
		}

		public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
			View rootView = inflater.Inflate(Resource.Layout.ecc_fragment_change_location, null);

			txtViewAlert = rootView.FindViewById<TextView>(Resource.Id.textviewAlert);
			viewSprtr = rootView.FindViewById(Resource.Id.viewSeparator);
			fragmentContainer = rootView.FindViewById<LinearLayout>(Resource.Id.content_frame);

			termsofUseActivity = (TermsofUseActivity)(this.Activity);
			mWebviewClient = Estimate_Care_Cost_WebView_Utils.GetInstance(termsofUseActivity, new WebView(base.Activity));
			mWebviewClient.setCurrentContext(termsofUseActivity);

			if (fragmentContainer.ChildCount == 0)
			{
				fragmentContainer.RemoveAllViews();
			}
			webView = mWebviewClient.webView;

			// An Android view can have only one parent and this same web view object is added by
			// each estimate fragment, so it is removed from its old parent first or AddView would
			// throw.
			if (webView.Parent != null)
			{
				((ViewGroup)webView.Parent).RemoveView(webView);
			}
			fragmentContainer.AddView(webView);

			// The banner shows only for isFromTerms true with isdontallow false; every other
			// combination, including no arguments, hides it.
			if (isFromTerms && !isdontallow)
			{
				txtViewAlert.Visibility = ViewStates.Visible;
				viewSprtr.Visibility = ViewStates.Visible;
				txtViewAlert.Text = "Zipcode Error";
			}
			else
			{
				txtViewAlert.Visibility = ViewStates.Gone;
			}
			return rootView;
        }

		public void setUpUI()
        {
			//if the users have SMSession, the WebView call the javascript function 
			if (Hsid.Instance.HasSMSessionValue() || CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.IsAnyDorlezoUser())
            {
				mWebviewClient.changeZipCode();
			}
		}

		public void hcceNotificationReceived(NotificationDTO notificationData)
        {
			var data = notificationData.getData();
			var element = notificationData.getElement();


			// Elements are matched case-insensitively and one matching no branch is ignored;
			// reading a missing key such as data["zipcode"] throws KeyNotFoundException.
			if (String.Equals(element, "USE_ZIPCODE_CLICK", StringComparison.OrdinalIgnoreCase))
			{
				string zipcode = data["zipcode"];
				webView.LoadUrl("javascript:getLocation('" + EscapeForScript(zipcode) + "')");
			}
			else if (String.Equals(element, "USE_CITYSTATE_CLICK", StringComparison.OrdinalIgnoreCase))
			{
				city = data["city"];
				state = data["state"];

				if (city != null && !String.IsNullOrEmpty(city) && !String.IsNullOrEmpty(state))
				{
					// Only up to two characters after the first '[' are kept: "Texas [TX]" gives
					// index 6 and Substring(7, Math.Min(2, 3)), so "TX"; a state ending in '['
					// becomes empty.
					int index = state.IndexOf('[');
					if (index != -1)
					{
						state = state.Substring(index + 1, Math.Min(2, state.Length - index - 1));
					}
					// getZipCode is async void, so control comes back here once the geocoder call
					// is pending and the page or alert is updated later from its continuation.
					getZipCode();
				}
				else
				{
					var message = "Oops! You must specify a city and state.";
					Android.App.AlertDialog.Builder builder = AlertUtils.ShowAlert(this.Context, "", message, "Ok", dismiss, null, null);
					builder.Create();
					dialog = builder.Show();
				}
			}
			else if (String.Equals(element, "VISIT_RENMEFEN_CLICK", StringComparison.OrdinalIgnoreCase))
			{
				var uri = Android.Net.Uri.Parse("https://www.memberportal.example");
				var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
				this.StartActivity(intent);
			}
			else if (String.Equals(element, "SESSION_END_ERROR", StringComparison.OrdinalIgnoreCase))
            {
                termsofUseActivity.handleSessionEndErrorNotification();
			}
            else if (String.Equals(element, "TIMEOUT_COMPLETE", StringComparison.OrdinalIgnoreCase))
            {
                termsofUseActivity.handleTimeOutCompleteNotification();
            }
        }

		public void dismiss()
		{
			if (dialog != null && dialog.IsShowing)
			{
				dialog.Dismiss();
			}
		}

		public void hcceErrorReceived(string error)
        {
			AlertUtils.DisplayLoadingDialog(termsofUseActivity, error);
		}

		public async void getZipCode()
		{
			// Asks for at most one match for "city,state"; if that match lacks a postal code, its
			// coordinates are reverse-geocoded (up to 10 results) and the first result whose
			// Locality equals the trimmed city, compared case-sensitively, supplies the code.
			Geocoder geocoder = new Geocoder(this.Context);
			// counter acts as a flag that moves from "one" to "two" on the first locality match,
			// so later matching results cannot overwrite mPostalCode.
			string counter = "one";
			mPostalCode = null;
			try
			{
				String address_str = city.Trim() + "," + state.Trim();
				IList<Address> listAdd = await geocoder.GetFromLocationNameAsync(address_str, 1);
				if (listAdd != null)
				{
					foreach (Address address in listAdd)
					{
						mPostalCode = address.PostalCode;
						if (mPostalCode == null)
						{
							IList<Address> listAdd1 = await geocoder.GetFromLocationAsync(address.Latitude, address.Longitude, 10);
							if (listAdd1 != null && city != null)
							{
								foreach (Address address1 in listAdd1)
								{
									String cityString = city.Trim();
									if (cityString.Equals(address1.Locality) && counter == "one")
									{
										mPostalCode = address1.PostalCode;
										counter = "two";
									}
								}
							}
						}
					}
				}

				// Without a postal code the user gets an alert naming the location as entered;
				// geocoder IOExceptions end the method with no alert.
				if (mPostalCode != null)
				{
					webView.LoadUrl("javascript:getCityState('" + EscapeForScript(mPostalCode) + "','" + EscapeForScript(city) + "','" + EscapeForScript(state) + "')");
				}
				else
				{
					var message = "Oops! The location you entered " + city + ", " + state + " cannot be found.";
					Android.App.AlertDialog.Builder builder = AlertUtils.ShowAlert(this.Context, "", message, "Ok", dismiss, null, null);
					builder.Create();
					dialog = builder.Show();
				}
			}
			catch (IOException)
			{
			}
		}

		private static string EscapeForScript(string value)
		{
			// Backslashes are doubled before quotes are escaped, since the other order would
			// double the backslash added for each quote: O'Neil becomes O\'Neil, and null stays
			// null.
			return value?.Replace("\\", "\\\\").Replace("'", "\\'");
		}

		public void hcceViewReady(string webviewName, Dictionary<string, string> data)
        {
			String viewid = data["viewid"];
			String errorFlagOnEnterdZipcode = data.ContainsKey("enteredZipcode_Error") ? data["enteredZipcode_Error"] : null;

			if (errorFlagOnEnterdZipcode != null && errorFlagOnEnterdZipcode.Length > 0)
			{
				// A non-empty flag of any length other than five shows the banner, for example
				// "123"; a five-character value takes neither branch and leaves the screen as it
				// is.
				if (errorFlagOnEnterdZipcode.Length != 5)
				{
					txtViewAlert.Visibility = ViewStates.Visible;
					viewSprtr.Visibility = ViewStates.Visible;
					txtViewAlert.Text = "Zipcode Error";
				}
			}
			else
			{
				// Without an error flag, carepathlist opens the care path list with the page's
				// count and zipcode, terms opens the treatments list, and any other view id does
				// nothing.
				if (viewid != null && String.Equals(viewid, "carepathlist", StringComparison.OrdinalIgnoreCase))
				{
					//replace fragment
					fragmentContainer.RemoveView(webView);
					ECC_PersonalEstiamte_Fragment fragment = new ECC_PersonalEstiamte_Fragment();
					Bundle args = new Bundle();
					args.PutBoolean("isFromChangeLocation", true);
					args.PutString("count", data["count"]);
					args.PutString("zipcode", data["zipcode"]);
					fragment.Arguments = args;
					ReplaceFragment(fragment, "ECC_PersonalEstiamte_Fragment");
				}
				else if (viewid != null && String.Equals(viewid, "terms", StringComparison.OrdinalIgnoreCase))
				{
					//replace fragment
					fragmentContainer.RemoveView(webView);
					ECC_TreatmentsAndConditionsFragment fragment = new ECC_TreatmentsAndConditionsFragment();
					Bundle args = new Bundle();
					args.PutBoolean("isFromChangeLocation", true);
					fragment.Arguments = args;
					ReplaceFragment(fragment, "ECC_TreatmentsAndConditionsFragment");
				}
			}
        }

		public void handleWebViewFailureLoading(string error)
        {
			AlertUtils.DisplayLoadingDialog(termsofUseActivity, error);
		}

		public override void handleBackButton()
        {
			// Back detaches the web view so the next fragment can attach it, and always opens a
			// new ECC_PersonalEstiamte_Fragment.
			fragmentContainer.RemoveView(webView);
			//set fragment 
			global::Android.Support.V4.App.FragmentTransaction personalEstFragtransaction = ((global::Android.Support.V4.App.FragmentActivity)termsofUseActivity).SupportFragmentManager.BeginTransaction();
			ECC_PersonalEstiamte_Fragment personalEstiamate = new ECC_PersonalEstiamte_Fragment();
			personalEstFragtransaction.Replace(Resource.Id.fragContainer, personalEstiamate);
			personalEstFragtransaction.Commit();
        }
    }
}
