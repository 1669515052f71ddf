/*
 * Fetches a policy text from the settings service and shows it in a webview. OnCreateView inflates
 * the layout and hands the webview to the host PoliciesWebviewActivity for back navigation. It
 * also attaches a WebViewClientUtils with the layout's progress bar and sets the toolbar title
 * from mTitle. OnViewCreated then requests the privacy policy or the EULA depending on mType, and
 * loads the result, a fallback page, or the session-expired handling. Callers set mTitle and mType
 * before the fragment's view is created.
 */
using System;
using Android.OS;
using Android.Views;
using Android.App;

using Android.Widget;
using Android.Media;
using Android.Util;
using Android.Graphics;
using Android.Content;
using Android.Support.V7.App;

using AlertDialog = Android.Support.V7.App.AlertDialog;
using Android.Runtime;
using CrossCarrier.Localizations;
using CrossCarrier.Services;
using Android.Webkit;
using DialogFragment = Android.Support.V4.App.DialogFragment;

using ZXing.Mobile;
using CrossCarrier.Model.Configuration;
using System.Timers;
using Android.Support.V4.App;
using CrossCarrier.Droid.IHR;
using static Android.Support.V7.Widget.RecyclerView;

using Fragment = Android.Support.V4.App.Fragment;


namespace CrossCarrier.Droid
{
    public class PoliciesWebviewFragment : Android.Support.V4.App.Fragment
    {
        const string PRIVACYPOLICY = "privacypolicy";
        private WebView mPoliciesWebView;
        private WebViewClientUtils mWebviewClient;
        private PoliciesWebviewActivity mActivity;

        public string mTitle;

        public string mType;

        private ISettingsService SettingsServices;


        public PoliciesWebviewFragment() : base()
        {
        }

        /// <summary>
        /// Stores the host, but OnCreateView reassigns mActivity from Activity, so the
        /// parameterless constructor also works.
        /// </summary>
        public PoliciesWebviewFragment(Activity activity) : base()
        {
            mActivity = ((PoliciesWebviewActivity)activity);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.CnSPoliciesWebview, container, false);

            mPoliciesWebView = view.FindViewById<WebView>(Resource.Id.CnSPoliciesWebview);

            // The cast requires the host to be a PoliciesWebviewActivity; any other host throws
            // here.
            mActivity = (PoliciesWebviewActivity)Activity;
            

            mActivity.mWebview = mPoliciesWebView;

            // Constructing WebViewClientUtils also builds its loading dialog for this activity.
            mWebviewClient = new WebViewClientUtils(mActivity);
            mWebviewClient.mProgressIndicator = (view.FindViewById<LinearLayout>(Resource.Id.holderhaulabar));

            mPoliciesWebView.Settings.JavaScriptEnabled = true;
            mPoliciesWebView.SetWebViewClient(mWebviewClient);

            // A null title sets an empty toolbar title.
            if (mTitle != null)
            {
                if (Activity is BaseActivityActionBarActivity)
                {
                    ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(mTitle);
                }
            }
            else
            {
                if (Activity is BaseActivityActionBarActivity)
                {
                    ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription("");
                }
            }


            return view;
        }


        /// <summary>
        /// As async void, this runs after the view exists and loads content once the request
        /// completes. Only the exact value "privacypolicy" selects the privacy policy; any other
        /// mType, including null, requests the EULA.
        /// </summary>
        public async override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SettingsServices = App.Resolve<ISettingsService>();

            ServiceResponse<string> response;

            if (mType == PRIVACYPOLICY)
            {
                response = await SettingsServices.GetPrivacyPolicy();
            }
            else
            {
                response = await SettingsServices.GetEula();
            }

            response.OnSuccess(data =>
                                {
                                    // The returned text is wrapped in html tags and loaded as
                                    // UTF-8 data rather than as a URL.
                                    string stringData = "<html>" + data + "</html>";

                                    mPoliciesWebView.LoadData(stringData, "text/html; charset=utf-8", "UTF-8");

                                })
                    .OnInvalidSession(() =>
                                {
                                    // An invalid session is passed to the app-wide session-expired
                                    // handler along with this fragment's activity.
                                    MainApp.Me.HandleSessionExpired(Activity);
                                })
                    .OnError(ex =>
                    {
                        // On error a short fallback page is loaded, so the webview shows a message
                        // rather than staying empty.
                        string stringData = "<html>no response</html>";

                        mPoliciesWebView.LoadData(stringData, "text/html; charset=utf-8", "UTF-8");
                    });



        }
    }
}
