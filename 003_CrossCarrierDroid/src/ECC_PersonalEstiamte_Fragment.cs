/*
 * Shows the care paths for the selected treatment and drives the shared estimate web view that
 * lists them. OnCreateView clears, hides and attaches the web view and reads the treatment from
 * the activity's selectedTreatment. When the user has a session, it asks the page for that
 * treatment's care path list. The page answers through hcceViewReady. A carepathlist view fills
 * the count and zip code labels here, while the other handled views each replace this fragment
 * with a detail, location, more-information or help fragment. Care path clicks arrive in
 * hcceNotificationReceived and set carePathCode, which later view-ready events pass on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CrossCarrier.Model;
using CrossCarrier.HSID;

namespace CrossCarrier.Droid
{
    public class ECC_PersonalEstiamte_Fragment : ECC_AbstractFragment, EstimateCareCostDelegates
    {
		private Bundle args;
		private TextView carepathCount;
		private TextView carepathZipcode;
		private Button changeLocation;
		private Button helpBtn;
		/// <summary>
		/// Holds the code from the last MORE_INFO_CLICK or CHOOSE_CAREPATH_CLICK; it is null until
		/// one arrives and is forwarded to the next fragments and to the activity's
		/// selectedCarePath.
		/// </summary>
		private String carePathCode;
		private String carepathID;
		private String count;
		private String zipcode;
		TextView textViewforheaderById;

		TermsofUseActivity termsofUseActivity;

		String treatmentsId;
		String treatmentName;

		LinearLayout fragmentContainer;
		Estimate_Care_Cost_WebView_Utils mWebviewClient;
		WebView webView;

		public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
			args = Arguments;
			if (args != null)
            {
				// These come from ECC_ChangeLocation_Fragment's arguments after a location change;
				// each later carepathlist event overwrites both.
				count = args.GetString("count");
				zipcode = args.GetString("zipcode");
            }
            HasOptionsMenu = true;

		}

		public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
			View rootView = inflater.Inflate(Resource.Layout.ecc_fragment_personalize_first, null);

            carepathCount = rootView.FindViewById<TextView>(Resource.Id.txtview_count);
            carepathZipcode = rootView.FindViewById<TextView>(Resource.Id.txtview_zipcode);
            changeLocation = rootView.FindViewById<Button>(Resource.Id.btnview_change);
            textViewforheaderById = rootView.FindViewById<TextView>(Resource.Id.textViewforheader);
            helpBtn = rootView.FindViewById<Button>(Resource.Id.btnview_help);
            fragmentContainer = rootView.FindViewById<LinearLayout>(Resource.Id.content_frame);
            
            changeLocation.Click += changeLocationCliked;
            helpBtn.Click += helpBtnClicked;

			//initilizing the webview
			termsofUseActivity = (TermsofUseActivity)(this.Activity);
			mWebviewClient = Estimate_Care_Cost_WebView_Utils.GetInstance(termsofUseActivity, new WebView(base.Activity));
			mWebviewClient.setCurrentContext(termsofUseActivity);
			webView = mWebviewClient.webView;
			if(webView != null)
			{
				webView.ClearCache(true);
				webView.ClearHistory();
				webView.Visibility = ViewStates.Gone;
			}

			if (webView.Parent != null)
			{
				((ViewGroup)webView.Parent).RemoveView(webView);
			}
			fragmentContainer.AddView(webView);

			// Null-conditional access leaves both values null when no treatment is selected; the
			// page's getCarePathList then receives an empty argument, since a null string
			// concatenates as empty.
			treatmentsId = termsofUseActivity?.selectedTreatment?.id;
			treatmentName = termsofUseActivity?.selectedTreatment?.messageText;
			//show the textview and set the treatement name to the TextView 
			textViewforheaderById.Text = treatmentName;
            carepathID = treatmentsId;
			// setUpUI must run after webView and treatmentsId are set above, because it reads
			// both.
			setUpUI();
			SetFontColors();

            if(Context != null)
            {
                BrandManager.SetStandardPositiveButtonDrawable(changeLocation, Context);
                BrandManager.SetStandardPositiveButtonDrawable(helpBtn, Context);
			}
            return rootView;
        }

		void SetFontColors()
		{
			carepathCount.SetTextColor(BrandManager.GetPrimaryColor());
			carepathZipcode.SetTextColor(BrandManager.GetFontColor());
		}

		public void setUpUI()
        {
			//if the users have SMSession, the WebView call the javascript function 
			if (Hsid.Instance.HasSMSessionValue() || CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.IsAnyDorlezoUser())
			{
				webView.LoadUrl("javascript:getCarePathList('" + EscapeForScript(treatmentsId) + "');");
			}
		}

		private static string EscapeForScript(string value)
		{
			// Backslashes are doubled before quotes are escaped, so a code like O'Neil reaches the
			// page as O\'Neil; null stays null.
			return value?.Replace("\\", "\\\\").Replace("'", "\\'");
		}

		public void changeLocationCliked(object sender, EventArgs e)
        {
			webView.LoadUrl("javascript:changeZipCode()");
        }

		public void helpBtnClicked(object sender, EventArgs e)
        {
			// The web view is detached before mWebviewClient loads the help content, so whichever
			// fragment comes next can attach it.
			fragmentContainer.RemoveView(webView);
			mWebviewClient.getCarePathHelp(treatmentsId);
        }

		public void hcceNotificationReceived(NotificationDTO notificationData)
        {
            
			var data = notificationData.getData();
			var element = notificationData.getElement();

			// Both click events read carePathCode from data and pass it escaped to the page; the
			// page's later view-ready event decides which fragment opens.
			if (String.Equals(element.Trim(), "MORE_INFO_CLICK", StringComparison.OrdinalIgnoreCase))
			{
				carePathCode = data["carePathCode"];
				webView.LoadUrl("javascript:getMoreInfo('" + EscapeForScript(carePathCode) + "')");
			}
            else if (String.Equals(element.Trim(), "CHOOSE_CAREPATH_CLICK", StringComparison.OrdinalIgnoreCase))
			{
				carePathCode = data["carePathCode"];
				webView.LoadUrl("javascript:startPersonalize('" + EscapeForScript(carePathCode) + "')");
			}
            else if (String.Equals(element.Trim(), "SESSION_END_ERROR", StringComparison.OrdinalIgnoreCase))
            {
                termsofUseActivity.handleSessionEndErrorNotification();
            }
            else if (String.Equals(element.Trim(), "TIMEOUT_COMPLETE", StringComparison.OrdinalIgnoreCase))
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
            
			String viewid = data["viewid"];
			// webViewName must be present for every event, or the indexer throws; it is both the
			// title passed as carePathName and the key for the changelocation branch.
			String webviewName1 = data["webViewName"];

			if (viewid != null && String.Equals(viewid, "carepathhome", StringComparison.OrdinalIgnoreCase))
            {
                // The chosen care path is stored on the activity, and the detail fragment gets the
                // page title, personalized flag, care path code and the treatment id as
                // carepathID.
                termsofUseActivity.selectedCarePath = carePathCode;
                String isPersonalized = data["personalized"];
                //replace fragment
                fragmentContainer.RemoveView(webView);
                ECC_EstimateDetailFragment loginFragment = new ECC_EstimateDetailFragment();
                Bundle args = new Bundle();
                args.PutString("carePathName", webviewName1);
                args.PutString("isPersonalized", isPersonalized);
                args.PutString("carePathCode", carePathCode);
                args.PutString("carepathID", carepathID);
                loginFragment.Arguments = args;
              
                ReplaceFragment(loginFragment, "ECC_EstimateDetailFragment");
            }
            else if (viewid != null && String.Equals(viewid, "carepathlist", StringComparison.OrdinalIgnoreCase))
            {
				count = data["count"];
				zipcode = data["zipcode"];
                // Only digits are kept for display, so "Zip 30301 " becomes "30301".
                zipcode = new String(zipcode.Where(Char.IsDigit).ToArray());
				// The label is singular only for exactly "1": "1 Care Path Found", while "3" gives
				// "3 Care Paths Found".
				string carepath = String.Equals(count, "1", StringComparison.OrdinalIgnoreCase) ? "Care Path Found" : "Care Paths Found";
				//set the carepath count and carepath list
				carepathCount.Text = count + " " + carepath;
				carepathZipcode.Text = "Zip Code: " + zipcode;
            }
            else if(viewid != null && String.Equals(webviewName1, "changelocation", StringComparison.OrdinalIgnoreCase))
            {
                //replace fragment
                fragmentContainer.RemoveView(webView);
                // This branch is chosen by webViewName equal to changelocation, once viewid is
                // non-null and none of the branches above matched; it is checked before more-info
                // and help.
                ECC_ChangeLocation_Fragment loginFragment = new ECC_ChangeLocation_Fragment();
                Bundle args = new Bundle();
                args.PutString("carepathID", carepathID);
                args.PutBoolean("isChangeLocation", true);
                loginFragment.Arguments = args;
                ReplaceFragment(loginFragment, "ECC_ChangeLocation_Fragment");

            }
            else if (viewid != null && String.Equals(viewid, "carepathmoreinfo", StringComparison.OrdinalIgnoreCase))
            {
                //replace fragment
                fragmentContainer.RemoveView(webView);
                ECC_MoreInformation_Fragment estCostfrag = new ECC_MoreInformation_Fragment();
                Bundle args = new Bundle();
                args.PutString("carePathName", webviewName1);
                args.PutString("carePathCode", carePathCode);
                estCostfrag.Arguments = args;
               
                ReplaceFragment(estCostfrag , "ECC_MoreInformation_Fragment");

            }
            else if (viewid != null && String.Equals(viewid, "carepathhelp", StringComparison.OrdinalIgnoreCase))
            {

                //replace fragment
                ECC_Help_Fragment estCostfrag = new ECC_Help_Fragment();
                // isFromCarePath true makes the help heading read Select a Care Path and return
                // here when tapped.
                Bundle args = new Bundle();
                args.PutString("treatmentId", treatmentsId);
                args.PutBoolean("isFromCarePath", true);
                estCostfrag.Arguments = args;

                ReplaceFragment(estCostfrag, "ECC_Help_Fragment");

            }
        }

		public void handleWebViewFailureLoading(string error)
        {
			AlertUtils.DisplayLoadingDialog(termsofUseActivity, error);
		}
		public override void handleBackButton()
        {
			// Back detaches the web view and always opens a new
			// ECC_TreatmentsAndConditionsFragment.
			fragmentContainer.RemoveView(webView);
			ECC_TreatmentsAndConditionsFragment ECCTermsFrag = new ECC_TreatmentsAndConditionsFragment();
			global::Android.Support.V4.App.FragmentTransaction newTransaction = ((global::Android.Support.V4.App.FragmentActivity)termsofUseActivity).SupportFragmentManager.BeginTransaction();
			newTransaction.Replace(Resource.Id.fragContainer, ECCTermsFrag);
			newTransaction.Commit();
        }
    }
}
