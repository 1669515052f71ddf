/*
 * Owns one process-wide WebView that hosts the estimate pages and carries messages both ways
 * between that page and whichever fragment fills fragment_container. GetInstance builds the
 * WebView and its settings once. On every call with a non-null activity, it reattaches itself as
 * the WebView's client and rebinds the delegate through setCurrentContext. Navigation URLs
 * beginning with hcce are intercepted and parsed into view-change, notification or error callbacks
 * on that delegate. The wrapper methods drive the page by loading javascript: URLs with escaped
 * arguments. Page start and finish toggle a loading dialog and the WebView's visibility.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Net.Http;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.App;
using CrossCarrier.Model;
using Org.Json;

namespace CrossCarrier.Droid
{
	public class Estimate_Care_Cost_WebView_Utils : WebViewClient
	{
		/// <summary>
		/// Passed as the literal argument of saveCarePathAndContinue and saveCarePathAndQuit
		/// instead of a user value.
		/// </summary>
		private static string HCCEJSInterfaceTag = "android";


		/// <summary>
		/// Singleton slot: null until the first GetInstance call with a non-null activity.
		/// ClearInstance resets it to null, so the next call builds a fresh WebView and settings.
		/// </summary>
		public static Estimate_Care_Cost_WebView_Utils hcceWebViewMngr = null;

		/// <summary>
		/// This field and mCallingActivity are set only when the singleton is created. Later
		/// GetInstance calls with another activity leave them pointing at the first one until
		/// ClearInstance is called.
		/// </summary>
		static TermsofUseActivity  termsOfActivity;
		public static Android.App.Activity mCallingActivity;
		public Android.Support.V4.App.Fragment fragment;
		private SslErrorHandler mSSLHandler;
		private Android.Support.V7.App.AlertDialog loadingDialog;
		public WebView webView;
		/// <summary>
		/// Set to true when the user accepts the certificate warning and to false when they cancel
		/// it.
		/// </summary>
		public Boolean mIsSSLErrorAlertShown = false;
		private EstimateCareCostDelegates estimateCareCostDelegates = null;

		private Context mContext;

		private Estimate_Care_Cost_WebView_Utils()
		{

		}

		/// <summary>
		/// Returns null when activity is null and no instance exists yet. A null activity with an
		/// existing instance returns that instance without rebinding the client or delegate.
		/// </summary>
		public static Estimate_Care_Cost_WebView_Utils GetInstance(Android.App.Activity activity, WebView webView1)
		{
			if (activity != null)
			{
				if (hcceWebViewMngr == null)
				{	
					mCallingActivity = activity;
					// The activity must be a TermsofUseActivity; otherwise this cast throws before
					// any instance is stored.
					termsOfActivity = (TermsofUseActivity)activity;
					hcceWebViewMngr = new Estimate_Care_Cost_WebView_Utils();
					hcceWebViewMngr.webView = new WebView(activity);
					WebSettings mWebSettings = hcceWebViewMngr.webView.Settings;
					mWebSettings.JavaScriptEnabled = true;
					mWebSettings.AllowFileAccess = true;
					mWebSettings.LoadWithOverviewMode = true;//Enable to Zoom out the Webview
					mWebSettings.SetPluginState(WebSettings.PluginState.On);
                    mWebSettings.UseWideViewPort = true;
					mWebSettings.UserAgentString = "Android"; 
				}
				// Runs on every call with an activity, so the singleton stays its WebView's client
				// and the delegate follows the caller's current fragment.
				hcceWebViewMngr.webView.SetWebViewClient(hcceWebViewMngr);
                hcceWebViewMngr.setCurrentContext(activity);
			}
			return hcceWebViewMngr;
		}

		public  void ClearInstance()
		{			
			hcceWebViewMngr = null;
		}

		// Event reached when UI webview control finish loads
		public async override void OnPageFinished(WebView view, string url)
		{
			try
			{
				base.OnPageFinished(view, url);
				DismissLoadingIndicator();
				// OnPageStarted hid the WebView. It is shown again 100 ms after the dialog is
				// dismissed, and any exception here is only written to the console.
				await System.Threading.Tasks.Task.Delay(100);
				view.Visibility = ViewStates.Visible;
			}
			catch (System.Exception	e)
			{
				System.Console.Out.Write(" " + e.StackTrace);
			}
		}

		/// <summary>
		/// tel: links go to the dialer, hcce links are messages from the page, and PDFs and two
		/// fixed site addresses open in an external browser. Returning true stops the WebView from
		/// loading these itself; false lets it load every other URL.
		/// </summary>
		public override bool ShouldOverrideUrlLoading(WebView view, string url)
		{
			if (url.StartsWith("tel:"))
			{
				// The null-conditional skips the hand-off when no activity is stored, yet the URL
				// is still reported as handled.
				termsOfActivity?.OpenDialer(url);
				return true;
			}
			if (url.StartsWith("hcce"))
			{
				handleHCCEURL(url);
				return true;
			}
			else if(url.EndsWith(".pdf") || url.Equals("http://www.fairhealthconsumer.org/") || url.Equals("https://member-portal.example/"))
			{
				//open outside of app in external device browser
				termsOfActivity?.OpenExternalBrowser(url);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns null, not an empty list, when the JSON array has no elements. Invalid JSON, or
		/// an element missing any listed key, throws JSONException from the parser or GetString.
		/// </summary>
		public static List<Treatments> parseHCCETreatments(String responseString)  {
			List<Treatments> treatments = null;
			JSONArray treatmentsArray = new JSONArray(responseString);
			int size = treatmentsArray.Length();
			if (size > 0)
			{
				treatments = new List<Treatments>(size);
				for (int i = 0; i < size; i++)
				{
					Treatments treatment;
					// using disposes the managed wrapper of each element object once its strings
					// have been copied into the Treatments instance.
					using (JSONObject jsonObject = treatmentsArray.GetJSONObject(i))
					{
						treatment = new Treatments();
						treatment.id = (jsonObject.GetString("id"));
						treatment.messageText = (jsonObject.GetString("messageText"));
						treatment.code=(jsonObject.GetString("code"));
                        treatment.mappedCarePathNumber = (jsonObject.GetString("mappedCarePathNumber"));
						treatment.shortName = (jsonObject.GetString("shortName"));
                        treatment.description = (jsonObject.GetString("description"));
					}
					treatments.Add(treatment);
				}
			
			}
			return treatments;
		}

		/// <summary>
		/// Parses a flat JSON object by hand: it strips the outer braces, splits on the quote-comma
		/// that ends each string value, then splits each piece on colons. Example:
		/// {"viewid":"carepathhome","a":"b"} yields the pieces "viewid":"carepathhome and "a":"b",
		/// and removing quotes gives viewid→carepathhome and a→b.
		/// </summary>
		public static Dictionary<string, string> getMapFromJson(string jsonString) {
			var retVal = new Dictionary<string, string>();
			if (!String.IsNullOrEmpty(jsonString))
			{
				try
				{
					string[] nameValuePairs = jsonString.Substring(1, jsonString.Length - 2).Split(new[] { "\"," }, StringSplitOptions.None);

					foreach (string nameValue in nameValuePairs)
					{
						string[] stringPair = nameValue.Split(':');
						string key = "";
						string value = "";

						// A piece without a colon keeps an empty key and value, and the duplicate
						// check below stores only the first such empty key.
						if (stringPair.Length > 1)
						{
							key = stringPair[0].Trim().Replace("\"", "");
							value = stringPair[1].Trim().Replace("\"", "");

							// Example: "time":"10:30" splits into three parts, and joining parts 1
							// and 2 with a colon restores 10:30.
							if (stringPair.Length > 2)//Special handling for web dates as they have a time element with the colon
							{
								value = (stringPair[1] + ":" + stringPair[2]);
								value = value.Replace("\"", "");
							}
						}
						// recordName is read again with Org.Json because free text can contain the
						// quote-comma or colons the split relies on. A parse failure keeps the
						// split value.
						if (String.Equals("recordName", key, StringComparison.OrdinalIgnoreCase))
						{
							try
							{
								value = new JSONObject(jsonString).GetString("recordName");
							}
							catch (JSONException je)
							{
							}
						}

						// The first occurrence of a key wins; later duplicates are dropped.
						if (!retVal.ContainsKey(key))
						{
							retVal.Add(key, value);
						}
					}
				}
				catch (Java.Lang.StringIndexOutOfBoundsException sioe)
				{

				}
			}
			return retVal;
		}

		/// <summary>
		/// The context must be a FragmentActivity. If the fragment in fragment_container does not
		/// implement EstimateCareCostDelegates, the cast throws; if the container is empty, the
		/// delegate becomes null and callbacks are dropped. Fields are written through the static
		/// singleton, which is the same object as this when reached via GetInstance.
		/// </summary>
		public void setCurrentContext(Context context) {
            var currentFragment = ((Android.Support.V4.App.FragmentActivity)context).SupportFragmentManager.FindFragmentById(Resource.Id.fragment_container);
			hcceWebViewMngr.estimateCareCostDelegates = null;
			hcceWebViewMngr.mContext = null;

            hcceWebViewMngr.estimateCareCostDelegates = (EstimateCareCostDelegates) currentFragment;
			mContext = context;
		}

		/// <summary>
		/// The URL is unescaped, then split on '/', so the payload starts at index 2 after the
		/// scheme's double slash. A view change carries its JSON at index 2; a notification carries
		/// its element name at index 2 and its JSON at index 4.
		/// </summary>
		private void handleHCCEURL(string url) {
			string middleString =  Uri.UnescapeDataString(url);
			string[] hcceArray = middleString.Split('/');
			// Both the camel-case and the lowercase spelling of each message name are accepted.
			if(hcceArray[0].Contains("hcceViewChange") || hcceArray[0].Contains("hcceviewchange")){
				Dictionary<string, string> jsonObject = Estimate_Care_Cost_WebView_Utils.getMapFromJson(hcceArray[2]);
				// The view-ready callback fires only when the parsed JSON includes a webViewName
				// key.
				if(estimateCareCostDelegates != null && jsonObject.ContainsKey("webViewName")) {
					estimateCareCostDelegates.hcceViewReady(jsonObject["webViewName"], jsonObject);
				}
			}else if(hcceArray[0].Contains("hcceNotificationReceived")||hcceArray[0].Contains("hccenotificationreceived")){

				Dictionary<string, string> data = new Dictionary<string, string>();
				NotificationDTO notificationData = new NotificationDTO();
				notificationData.setElement(hcceArray[2]);
				if(hcceArray.Length>2)
				{
					try
					{
						// A parse failure here is swallowed, and the notification is still
						// delivered with its element name and no data set.
						data  = Estimate_Care_Cost_WebView_Utils.getMapFromJson(hcceArray[4]);
						notificationData.setData(data);
					}
					catch (Exception e)
					{

					}
				}
				if(estimateCareCostDelegates != null) {
					estimateCareCostDelegates.hcceNotificationReceived(notificationData);
				}
			}else if(hcceArray[0].StartsWith("hcceerroroccur")){

				if(estimateCareCostDelegates != null) {
					// Every error URL is reported with the fixed text Expired, whatever the URL
					// contains.
					estimateCareCostDelegates.hcceErrorReceived("Expired");
				}
			}
		}




		//Event raised when the webview starts loading a page
		public override void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
		{
			try
			{
                // The loading dialog is shown and the WebView hidden for the whole load;
                // OnPageFinished reverses both.
                ShowLoadingIndicator();
				base.OnPageStarted(view, url, favicon);
                view.Visibility = ViewStates.Gone;
            }
			catch (System.Exception	e)
			{
				System.Console.Out.Write(" " + e.StackTrace);
			}
		}

		public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
		{
			base.OnReceivedError(view, request, error);
		}

		public override void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
		{
			base.OnReceivedSslError(view, handler, error);
			// The handler is kept so the dialog buttons can proceed with the load or cancel it
			// once the user answers.
			mSSLHandler = handler;
			ShowSSLCertificateErrorAlert();
		}

		void ShowSSLCertificateErrorAlert()
		{
			AlertDialog.Builder alert = new AlertDialog.Builder(mCallingActivity);
			alert.SetMessage("Your current connection is using a security certificate that couldn't be verfied at this time. Do you want to continue?");
			alert.SetPositiveButton("Continue", (senderAlert, args) => {
				mIsSSLErrorAlertShown = true;
				mSSLHandler.Proceed();
			});

			alert.SetNegativeButton("Cancel", (senderAlert, args) => {	
				mIsSSLErrorAlertShown = false;
				mSSLHandler.Cancel();
				// Declining also closes the activity stored when the singleton was created, which
				// is not necessarily the current one.
				mCallingActivity.Finish();
			});

			var dialog = alert.Create();
			dialog.Show();
		}

		//************************* JS Interface Methods *************************
		internal static string EscapeJsArgument(string value)
		{
			// Backslashes are doubled first so the escapes added afterwards for quotes and line
			// breaks are not doubled again. For example, a'b becomes a\'b and stays one argument
			// inside the single-quoted literal. A null input yields null, which string
			// concatenation then treats as empty.
			return value?.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		/// <summary>
		/// Each wrapper below only loads a javascript: URL into the shared WebView; none waits for
		/// or returns a result from the page.
		/// </summary>
		public void acceptTermsAndCondition()
		{
			webView.LoadUrl("javascript:acceptTermsAndConditions()");
		}

		public void declineTermsAndCondition()
		{
			webView.LoadUrl("javascript:declineTermsAndConditions()");
		}

		public void getCarePathListByConditionId(string conditionID)
		{
			webView.LoadUrl("javascript:getCarePathList('" + EscapeJsArgument(conditionID) + "')");
		}

		public void getMoreInfo(string carePathCode)
		{
			webView.LoadUrl("javascript:getMoreInfo('" + EscapeJsArgument(carePathCode) + "')");
		}

		public void changeMemberForCarePathList(string memberId)
		{
     		webView.LoadUrl("javascript:changeMemberForCarePathList('" + EscapeJsArgument(memberId) + "')");
		}

		public void startPersonalizeCarePath(string carePathId)
		{
			webView.LoadUrl("javascript:startPersonalize('" + EscapeJsArgument(carePathId) + "')");
		}

		public void changeZipCode()
		{
			webView.LoadUrl("javascript:changeZipCode()");
		}

		public void getPreviousCarePathList()
		{
			webView.LoadUrl("javascript:backToCarePathList()");
		}

		public void saveCarePath(string name)
		{
			webView.LoadUrl("javascript:saveCarePath('" + EscapeJsArgument(name) + "')");
		}

		public void removeStep(string stepNumber)
		{
			webView.LoadUrl("javascript:removeStep('" + EscapeJsArgument(stepNumber) + "')");
		}

		public void restoreStep(string stepNumber)
		{
			webView.LoadUrl("javascript:restoreStep('" + EscapeJsArgument(stepNumber) + "')");
		}

		public void getPhysicianList(string stepNumber)
		{
			webView.LoadUrl("javascript:goToPhysicianList('" + EscapeJsArgument(stepNumber) + "')");
		}

		public void getFacilityList(string stepNumber)
		{
			webView.LoadUrl("javascript:goToFacilityList('" + EscapeJsArgument(stepNumber) + "')");
		}

		public void getFinalEstimate()
		{
			webView.LoadUrl("javascript:goToFinalEstimate()");
		}

		public void getSelectedProviderProfile(string stepNumber)
		{
			webView.LoadUrl("javascript:viewSelectedProviderProfile('" + EscapeJsArgument(stepNumber) + "')");
		}

		public void changeMemberForCarePath(string memberId)
		{
			webView.LoadUrl("javascript:changeMemberForCarePath('" + EscapeJsArgument(memberId) + "')");
		}

		public void saveCarePathFromChangeMember(string memberId)
		{
			webView.LoadUrl("javascript:saveCarePathFromChangeMember('" + EscapeJsArgument(memberId) + "')");
		}

		public void getProviderProfile(string stepNumber,string providerid,string addressid,string pidd,string groupid,string grouppidd)
		{
			webView.LoadUrl("javascript:viewProfile('" + EscapeJsArgument(stepNumber) + "','" + EscapeJsArgument(providerid) + "','" + EscapeJsArgument(addressid) + "','" + EscapeJsArgument(pidd) + "','" + EscapeJsArgument(groupid) + "','" + EscapeJsArgument(grouppidd) + "')");
		}

		public void getHiQDetails(string mStepNumber, string pidd, string addressid, string providerid, string groupid, String grouppidd)
		{
			// The parameters arrive as step, pidd, addressid, providerid, but they are reordered
			// to step, providerid, addressid, pidd, the same order viewProfile receives.
			webView.LoadUrl("javascript:viewhiq('" + EscapeJsArgument(mStepNumber) + "','" + EscapeJsArgument(providerid) + "','" + EscapeJsArgument(addressid) + "','" + EscapeJsArgument(pidd) + "','" + EscapeJsArgument(groupid) + "','" + EscapeJsArgument(grouppidd) + "')");
		}
		public void getConsumerReview(string mStepNumber, string pidd, string addressid, string providerid, string groupid, String grouppidd)
		{
			// The same reordering as getHiQDetails is applied, so viewSurveyInfo receives the
			// arguments in viewProfile's order.
			webView.LoadUrl("javascript:viewSurveyInfo('" + EscapeJsArgument(mStepNumber) + "','" + EscapeJsArgument(providerid) + "','" + EscapeJsArgument(addressid) + "','" + EscapeJsArgument(pidd) + "','" + EscapeJsArgument(groupid) + "','" + EscapeJsArgument(grouppidd) + "')");
		}

		public void filterPhysicians(string firstName, string lastName, string specialities, string distance, string sex, string language)
		{
			webView.LoadUrl("javascript:filterPhysicians('" + EscapeJsArgument(firstName) + "','" + EscapeJsArgument(lastName) + "','" + EscapeJsArgument(specialities) + "','" + EscapeJsArgument(distance) + "','" + EscapeJsArgument(sex) + "','" + EscapeJsArgument(language) + "')");
		}

		public void sortPhysicianList(string sortBy)
		{
			webView.LoadUrl("javascript:sortPhysicianList('" + EscapeJsArgument(sortBy) + "')");
		}

		public void getSearchOptions()
		{
			webView.LoadUrl("javascript:getSearchOptions()");
		}

		public void selectCurrentProvider()
		{
			webView.LoadUrl("javascript:chooseCurrentProvider()");
		}

		public void filterFacilities(string name, string facilityTypes, string distance)
		{
			webView.LoadUrl("javascript:filterFacilities('" + EscapeJsArgument(name) + "','" + EscapeJsArgument(facilityTypes) + "','" + EscapeJsArgument(distance) + "')");
		}

		public void sortFacilityList(string sortBy)
		{
			webView.LoadUrl("javascript:sortFacilityList('" + EscapeJsArgument(sortBy) + "')");
		}

		public void selectProvider(string providerid, string addressid, string pidd, string groupid, string grouppidd)
		{
			webView.LoadUrl("javascript:chooseProvider('" + EscapeJsArgument(providerid) + "','" + EscapeJsArgument(addressid) + "','" + EscapeJsArgument(pidd) + "','" + EscapeJsArgument(groupid) + "','" + EscapeJsArgument(grouppidd) + "')");
		}

		public void getPersonalEstimate()
		{
			// Runs the page's makeChange script, the same call the more-information fragment makes
			// on back.
			webView.LoadUrl("javascript:makeChange()");
		}

		public void saveCarePath()
		{
			webView.LoadUrl("javascript:saveCarePath()");
		}

		public void getCarePathAfterSave()
		{
			webView.LoadUrl("javascript:getCarePathAfterSave()");
		}

		public void updateCarePath()
		{
			webView.LoadUrl("javascript:updateCarePath()");
		}

		public void replaceOldestCarePath()
		{
			webView.LoadUrl("javascript:replaceOldestCarePath()");
		}

		public void getLocation(string zipCode)
		{
			webView.LoadUrl("javascript:getLocation('" + EscapeJsArgument(zipCode) + "')");
		}

		public void getSavedCarePaths()
		{
			webView.LoadUrl("javascript:getSavedCarePaths()");
		}

		public void getSavedCarePath(string savedID)
		{
			webView.LoadUrl("javascript:getSavedCarePath('" + EscapeJsArgument(savedID) + "')");
		}

		public void saveCarePathAndContinue()
		{
			webView.LoadUrl("javascript:saveCarePathAndContinue('" + HCCEJSInterfaceTag + "')");
		}

		public void saveCarePathAndQuit()
		{
			webView.LoadUrl("javascript:saveCarePathAndQuit('" + HCCEJSInterfaceTag + "')");
		}

		public void getCarePathHelp(string conditionID)
		{
			webView.LoadUrl("javascript:getCarePathHelp('" + EscapeJsArgument(conditionID) + "')");
		}

		public void getPersonalizationHelp(string carepathID)
		{
			webView.LoadUrl("javascript:getEstimateHelp('" + EscapeJsArgument(carepathID) + "')");
		}

		public void getCityState(string zipCode, string city, string state)
		{
			webView.LoadUrl("javascript:getCityState('" + EscapeJsArgument(zipCode) + "','" + EscapeJsArgument(city) + "','" + EscapeJsArgument(state) + "')");
		}

		public void ShowLoadingIndicator()
		{
			// A new dialog is created only when none exists or the previous one is no longer
			// showing, so repeated page starts do not stack dialogs.
			if(loadingDialog == null || !loadingDialog.IsShowing){

				loadingDialog = AlertUtils.DisplayLoadingDialog(mCallingActivity, "Loading..."); 
			}
		}

		public void DismissLoadingIndicator()
		{
			
			// The dialog reference is kept after dismissal; ShowLoadingIndicator checks IsShowing
			// and replaces it on the next page start.
			if (loadingDialog != null &&loadingDialog.IsShowing) {
				loadingDialog.Dismiss();
			}
		}

		//***************************NATIVE FOR JS HANDLER***********************************
		public class HCCEJSInterface
		{

			[Android.Webkit.JavascriptInterface]
			public void sendHCCENotification(string url)
			{

			}
		}
	}
}
