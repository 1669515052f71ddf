/*
 * Lists an estimate user's saved care paths in the shared estimate WebView and turns a chosen
 * entry into an estimate-detail screen. On view creation it attaches the singleton WebView, binds
 * the manager's delegate to the current fragment and asks the page to run getSavedCarePaths. When
 * the page reports a GET_SAVEDPATH_CLICK notification, the saved ID is passed back into
 * getSavedCarePath. When the page later reports the carepathhome view, its title, personalization
 * flag and member name are packed into arguments for ECC_EstimateDetailFragment. Cancel, new
 * estimate and back each detach the WebView and return to ECC_TreatmentsAndConditionsFragment.
 */
using System;
using CrossCarrier.Model;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using System.Collections.Generic;

namespace CrossCarrier.Droid
{
	public class ECC_RetrieveSavedEstimateFragment : ECC_AbstractFragment, EstimateCareCostDelegates
	{

		TermsofUseActivity termsofUseActivity; 
		Button cancel, newEstimate;
		WebView webView;
		Estimate_Care_Cost_WebView_Utils mWebviewClient;
		LinearLayout fragmentContainer;
		Bundle args;
		RelativeLayout lnrWebViewLayout ;
		Button saveAndContinueBtn, saveAndQuitBtn;
		string target, carePathName;

		/// <summary>
		/// The parameterless constructor lets the framework recreate the fragment; the activity is
		/// then taken from Activity in OnCreate.
		/// </summary>
		public ECC_RetrieveSavedEstimateFragment()
		{
		}

		/// <summary>
		/// Lets a caller supply the host activity up front. It must be a TermsofUseActivity, or the
		/// cast throws.
		/// </summary>
		public ECC_RetrieveSavedEstimateFragment(Android.App.Activity activity)
		{
			termsofUseActivity = (TermsofUseActivity)activity;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// Covers the parameterless-constructor path, where the activity field is still null at
			// this point.
			if (termsofUseActivity == null)
			{
				termsofUseActivity = (TermsofUseActivity)Activity;
			}
			args = Arguments;
			if (args != null)
			{
				carePathName = args.GetString("carePathName");
			}
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
			Bundle savedInstanceState)
		{


			// Passing the container with attachToRoot false gives the root view correct layout
			// params and leaves attaching it to the fragment manager.
			View rootView = inflater.Inflate(Resource.Layout.ecc_retrieve_saved_webview, container, false);
			fragmentContainer = (LinearLayout)rootView.FindViewById(Resource.Id.lnrWebViewContainer);
			mWebviewClient = Estimate_Care_Cost_WebView_Utils.GetInstance(termsofUseActivity, new WebView(Activity));
			mWebviewClient.setCurrentContext(termsofUseActivity);
			webView = mWebviewClient.webView;
			// AddView throws if the shared WebView still has a parent, so every handler in this
			// fragment that leaves the screen detaches it first.
			fragmentContainer.AddView(webView);
			cancel = (Button)rootView.FindViewById(Resource.Id.cancel);
			newEstimate = (Button)rootView.FindViewById(Resource.Id.newEstimate);
			cancel.Click += cancelClicked;
			newEstimate.Click += newEstimateClicked;
			BrandManager.SetStandardNegativeButtonDrawable(cancel, Activity);
			BrandManager.SetStandardPositiveButtonDrawable(newEstimate, Activity);
			// Starts the page fetching the saved list. The page's later responses arrive as hcce
			// URLs, which the manager routes to this fragment's delegate methods.
			webView.LoadUrl("javascript:getSavedCarePaths()");

			return rootView;
		}

		public void cancelClicked(object sender, EventArgs e)
		{
			fragmentContainer.RemoveView(webView);
			Fragment fragment = new ECC_TreatmentsAndConditionsFragment();
			var transaction = ((FragmentActivity)termsofUseActivity).SupportFragmentManager.BeginTransaction();
			transaction.Replace(Resource.Id.fragment_container, fragment);
			transaction.Commit();
		}

		/// <summary>
		/// Performs the same navigation as cancelClicked: a new estimate starts again from the
		/// treatments and conditions list.
		/// </summary>
		public void newEstimateClicked(object sender, EventArgs e)
		{
			fragmentContainer.RemoveView(webView);
			Fragment fragment = new ECC_TreatmentsAndConditionsFragment();
			var transaction = ((FragmentActivity)termsofUseActivity).SupportFragmentManager.BeginTransaction();
			transaction.Replace(Resource.Id.fragment_container, fragment);
			transaction.Commit();
		}


		/// <summary>
		/// Unlike the click handlers, this replace passes a tag, so the new fragment can later be
		/// found with FindFragmentByTag.
		/// </summary>
		public void ReplaceFragment(Android.Support.V4.App.Fragment fragment, string tag)
		{

			var transaction = ((Android.Support.V4.App.FragmentActivity)termsofUseActivity).SupportFragmentManager.BeginTransaction();
			transaction.Replace(Resource.Id.fragment_container, fragment, tag);
			transaction.Commit();
		}

		public override void handleBackButton()
		{
			fragmentContainer.RemoveView(webView);
			Fragment fragment = new ECC_TreatmentsAndConditionsFragment();
			var transaction = ((FragmentActivity)termsofUseActivity).SupportFragmentManager.BeginTransaction();
			transaction.Replace(Resource.Id.fragment_container, fragment);
			transaction.Commit();

		}

		public void hcceNotificationReceived(NotificationDTO notificationData)
		{
			Dictionary<string, string> data = notificationData.getData();
			String element = notificationData.getElement();

			// The click element is compared exactly, ignoring case, while the session markers
			// below are found by substring.
			if (string.Equals(element, "GET_SAVEDPATH_CLICK", StringComparison.OrdinalIgnoreCase))
			{
				// A missing savedID becomes an empty string, so the page is still called, with ''.
				// The value is escaped before it goes into the script: a'b becomes a\'b and stays
				// a single quoted argument.
				String savedid = data.ContainsKey("savedID") ? data["savedID"] : "";
				webView.LoadUrl("javascript:getSavedCarePath('" + Estimate_Care_Cost_WebView_Utils.EscapeJsArgument(savedid) + "')");
			}
			else if (element.Contains("SESSION_END_ERROR"))
			{
				termsofUseActivity.handleSessionEndErrorNotification();
			}
			else if (element.Contains("TIMEOUT_COMPLETE"))
			{
				termsofUseActivity.handleTimeOutCompleteNotification();
			}
		}

		public void hcceErrorReceived(string error)
		{

			AlertUtils.DisplayLoadingDialog(termsofUseActivity, error);
		}

		public void hcceViewReady(string webviewName, Dictionary<string, string> data)
		{
			// Each lookup falls back to an empty string, so a missing key does not throw
			// KeyNotFoundException.
			String viewname = data.ContainsKey("viewid") ? data["viewid"] : "";
			if(viewname!= null && string.Equals(viewname, "carepathhome", StringComparison.OrdinalIgnoreCase))
			{
				String treatment = data.ContainsKey("dynamicPageTitle") ? data["dynamicPageTitle"] : "";
				string isPersonalized = data.ContainsKey("personalized") ? data["personalized"] : "";


				String member = data.ContainsKey("memberId") ? data["memberId"] : "";
				// Keeps the first two hyphen-separated parts joined by a space. For example,
				// "first-last-7" yields "first last", while a value without a hyphen is used
				// unchanged.
				String[] memberDetails = member.Split('-');
				String savedEstUser = memberDetails.Length > 1 ? (memberDetails[0] + " " + memberDetails[1]) : member;


				// Detaching first lets ECC_EstimateDetailFragment add the same shared WebView to
				// its own layout.
				fragmentContainer.RemoveView(webView);
				Fragment fragment = new ECC_EstimateDetailFragment();
                Bundle bundle = new Bundle();
                bundle.PutString("carePathName", treatment);
                bundle.PutString("isPersonalized", isPersonalized);
                bundle.PutBoolean("isFromSavedCarePaths", true );
				bundle.PutString("savedEstUser", savedEstUser);
                fragment.Arguments = bundle;
                ReplaceFragment(fragment, "ECC_EstimateDetailFragment");

                
                
			}
		}

		/// <summary>
		/// Forwards the confirmation to the page by running replaceOldestCarePath there, the same
		/// script the manager's replaceOldestCarePath wrapper sends.
		/// </summary>
		public void handleOkButton()
		{
			webView.LoadUrl("javascript:replaceOldestCarePath()");
		}

		public void handleWebViewFailureLoading(string error)
		{
			AlertUtils.DisplayLoadingDialog(termsofUseActivity, error);
		}
	}
}
