/*
 * Shows a destination-intelligence report in a WebView with a native download bar beneath it.
 * OnCreateView inflates the layout, hides the bar and attaches a
 * DestinationIntelligenceWebViewUtils client that reads hidden page fields. It also publishes the
 * WebView to the host activity for back navigation, sets the toolbar title and loads mWebViewUrl
 * with the user's details as extra request headers. The client later calls
 * SetNativeDownloadBarState and PopulateCountryText as page values arrive, and the download button
 * forwards those values to the download activity.
 */
using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using Android.Provider;
using Android.Content;
using CrossCarrier.Localizations;
using CrossCarrier.Model.Configuration;

namespace CrossCarrier.Droid
{
    public class DestinationIntelligenceWebFragment : Android.App.Fragment
    {

        /// <summary>
        /// Passed as extra HTTP headers to LoadUrl. The keys are fixed names and the values come
        /// from the shared user configuration.
        /// </summary>
        Dictionary<string, string> userInfo = new Dictionary<string, string>();

        private Android.Webkit.WebView mGlobalMeWebView;
        private DestinationIntelligenceWebViewUtils mWebviewClient;
        private RelativeLayout destinationLayout;
        private TextView countryNameTextView;
        /// <summary>
        /// mWebViewUrl and mTitle must be set by the caller before the view is created, because
        /// OnCreateView reads both.
        /// </summary>
        public string mWebViewUrl;

        public string mTitle;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.DestinationIntelligenceWebView, container, false);

            destinationLayout = view.FindViewById<RelativeLayout>(Resource.Id.destinationDownloadLayout);
            // The bar starts hidden and appears only once the page reports that a download is
            // offered.
            destinationLayout.Visibility = ViewStates.Gone;

            mGlobalMeWebView = view.FindViewById<Android.Webkit.WebView>(Resource.Id.contentWebView);
            countryNameTextView = view.FindViewById<TextView>(Resource.Id.country_textView);
            Button downloadButton = view.FindViewById<Button>(Resource.Id.download_button);
            downloadButton.Click += downloadButton_Click;
            downloadButton.SetTextColor(BrandManager.GetPrimaryColor());
            mWebviewClient = new DestinationIntelligenceWebViewUtils(this.Activity, this, mGlobalMeWebView);


            mGlobalMeWebView.Settings.JavaScriptEnabled = true;

            mGlobalMeWebView.SetWebViewClient(mWebviewClient);

            ((DestinationIntelligenceWebActivity)(this.Activity)).mWebview = mGlobalMeWebView;
            // Add throws on a key that is already present, so these four entries assume the
            // dictionary is filled once per fragment instance.
            userInfo.Add("firstName", Configuration.SharedConfiguration.User.FirstName);
            userInfo.Add("lastName", Configuration.SharedConfiguration.User.LastName);

            // The date of birth is sent as text in the yyyy-MM-dd pattern.
            var dob = Configuration.SharedConfiguration.GetDateOfBirthDisplay("yyyy-MM-dd");

            userInfo.Add("dordedexDateOfBirth", dob);
            userInfo.Add("dordedexEEID", Configuration.SharedConfiguration.User.EmployeeID);
            // set the title at the top of the app
            if (mTitle != null)
            {
                // When no title was given, an empty title is set in its place.
                if (Activity is BaseActivityActionBarActivity)
                {
                    ((BaseActivityActionBarActivity)(Activity)).SetToolbarTitleAndContentDescription(mTitle);
                }
            }
            else
            {
                if (Activity is BaseActivityActionBarActivity)
                {
                    ((BaseActivityActionBarActivity)(Activity)).SetToolbarTitleAndContentDescription("");
                }
            }

            // The load comes last, so the client and JavaScript bridge are attached before the
            // page can finish and report its hidden fields.
            launchIntelligenceReportWebView();
            return view;
        }

        private void launchIntelligenceReportWebView()
        {
            mGlobalMeWebView.LoadUrl(mWebViewUrl, userInfo);
        }

        public void ShowNativeDownloadBar()
        {
            destinationLayout.Visibility = ViewStates.Visible;
        }

        public void HideNativeDownloadBar()
        {
            destinationLayout.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Called from the bridge on the UI thread. True shows the bar; false collapses it with
        /// Gone, so it takes no space.
        /// </summary>
        public void SetNativeDownloadBarState(Boolean inState)
        {
            if (inState)
            {
                ShowNativeDownloadBar();
            }
            else {
                HideNativeDownloadBar();
            }
        }

        public void PopulateCountryText()
        {
            // Nothing is updated until the page has reported a country name, so the previous text
            // stays in place.
            if (mWebviewClient != null && mWebviewClient.countryName != null)
            {
                countryNameTextView.Text = mWebviewClient.countryName;
            }
        }

        void downloadButton_Click(object sender, EventArgs e)
        {
            // Passes the values captured from the page's hidden fields. Any field the page never
            // reported is sent as null.
            Intent intent;
            intent = new Intent(this.Activity, typeof(Download_Destination_Intelligence_Activity));
            intent.PutExtra("fragmentTitle", "Feedback");
            intent.PutExtra("countryId", mWebviewClient.countryId);
            intent.PutExtra("countryName", mWebviewClient.countryName);
            intent.PutExtra("clientId", mWebviewClient.clientId);
            intent.PutExtra("IntelType", mWebviewClient.intelType);

            this.Activity.StartActivity(intent);
        }
    }
}
