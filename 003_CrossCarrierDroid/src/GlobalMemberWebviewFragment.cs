/*
 * Shows a web page inside a host activity. GlobalMemberWebViewActivity reads a URL and an optional
 * title from its intent, then either swaps a GlobalMemberWebviewFragment into the fragment
 * container or finishes at once if no URL is given. The fragment keeps its URL and title across
 * recreation through saved state. It loads the page with user details from the shared
 * configuration sent as request headers, and hands its WebView back to the activity. The activity
 * uses that WebView for back navigation, sharing a static counter on WebViewClientUtils to decide
 * when to close.
 */
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CrossCarrier.Droid;
using CrossCarrier.Localizations;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Utilities;
using System;
using Com.Adobe.Mobile;
using XamSvg;

namespace CrossCarrier.Droid
{
    public class GlobalMemberWebviewFragment:  Android.Support.V4.App.Fragment
    {
        WebView mGlobalMeWebView;
        WebViewClientUtils mWebviewClient;
        GlobalMemberWebViewActivity mActivity;

        /// <summary>
        /// Set by the activity before the fragment is added, and restored from saved state after
        /// recreation.
        /// </summary>
        public string mWebViewUrl;
        public string mTitle;
        /// <summary>
        /// The framework uses this parameterless constructor when it recreates the fragment;
        /// mActivity is then filled in OnCreateView.
        /// </summary>
        public GlobalMemberWebviewFragment()
        {
        }

        public GlobalMemberWebviewFragment(Activity activity)
        {
            mActivity = (GlobalMemberWebViewActivity)activity;

        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // After recreation the public fields are empty, so they are read back from the bundle
            // written in OnSaveInstanceState.
            if (savedInstanceState != null)
            {
                mWebViewUrl = savedInstanceState.GetString("mWebViewUrl");
                mTitle = savedInstanceState.GetString("mTitle");
            }
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutString("mWebViewUrl", mWebViewUrl);
            outState.PutString("mTitle", mTitle);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
           Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.GlobalMeWebView, container, false);

            mGlobalMeWebView = view.FindViewById<WebView>(Resource.Id.globalMeWebView);
            if (mActivity == null)
                mActivity = (GlobalMemberWebViewActivity)this.Activity;
            ((GlobalMemberWebViewActivity)mActivity).mWebview = mGlobalMeWebView;
            mWebviewClient = new WebViewClientUtils((GlobalMemberWebViewActivity)mActivity);
            mWebviewClient.mProgressIndicator = view.FindViewById <LinearLayout>(Resource.Id.globalProgressIndicator);
            mGlobalMeWebView.Settings.JavaScriptEnabled = true;
            mGlobalMeWebView.SetWebViewClient(mWebviewClient);

            // These configuration values go out as extra HTTP headers on this one LoadUrl request
            // only; pages the WebView navigates to afterwards do not receive them.
            var headers = new System.Collections.Generic.Dictionary<string, string> {
                    { "firstName", Configuration.SharedConfiguration.User.FirstName },
                        { "lastName", Configuration.SharedConfiguration.User.LastName },
                        { "dordedexDateOfBirth", Configuration.SharedConfiguration.GetDateOfBirthDisplay("yyyy-MM-dd") },
                        { "dordedexEEID", Configuration.SharedConfiguration.User.EmployeeID }
            };

            // A null title clears the toolbar text rather than leaving whatever title was shown
            // before.
            if (mTitle != null)
            {

                if (this.Activity is BaseActivityActionBarActivity)
                {
                    (this.Activity as BaseActivityActionBarActivity).SetToolbarTitleAndContentDescription(mTitle);
                }

            }
            else
            {
                if (this.Activity is BaseActivityActionBarActivity)
                {
                    (this.Activity as BaseActivityActionBarActivity).SetToolbarTitleAndContentDescription("");
                }
            }

            mGlobalMeWebView.LoadUrl(mWebViewUrl, headers);

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            Analytics.TrackState("dordedex:health4me:assistance service request", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:assistance service request"));

        }


    }


    /// <summary>
    /// Hosts a single GlobalMemberWebviewFragment. It expects a GlobalMeWebViewURL extra and
    /// optionally a WebViewTitle extra.
    /// </summary>
    [Activity(Label = "GlobalMemberWebViewActivity")]

    public class GlobalMemberWebViewActivity : BaseActivityActionBarActivity
    {
        private string mUrl;

        public WebView mWebview
        {
            get;
            set;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ColorDrawable colorDrawable = new ColorDrawable();
            colorDrawable.Color = Android.Graphics.Color.ParseColor("#2c61d8");

            mUrl = Intent.GetStringExtra("GlobalMeWebViewURL");
            SupportActionBar.SetHomeButtonEnabled(true);

            // Builds a white 60 by 60 back arrow from an SVG resource to use as the up indicator.
            var drawable = SvgFactory.GetDrawable(Resources, Resource.Raw.arrow_back_24px, 60, 60);
            drawable.SetColorFilter(Android.Graphics.Color.White, Android.Graphics.PorterDuff.Mode.SrcAtop);
            drawable.ForcedSize = new System.Drawing.Size(60, 60);
            SupportActionBar.SetHomeAsUpIndicator(drawable);

            var toolbarTitle = Intent.GetStringExtra("WebViewTitle");

            // Without a non-empty URL there is nothing to load, so the activity closes right away.
            if (mUrl != null && mUrl.Length > 0)
            {
                GlobalMemberWebviewFragment loadFrag = new GlobalMemberWebviewFragment(this);
                loadFrag.mWebViewUrl = mUrl;
                // A missing title becomes an empty string, which the fragment then shows as an
                // empty toolbar title.
                if (toolbarTitle != null)
                {
                    loadFrag.mTitle = toolbarTitle;
                }

                else
                {
                    loadFrag.mTitle = "";
                }
                    
                ReplaceFragment(loadFrag, "GlobalMemberWebviewFragment");
            }
            else
            {
                Finish();
            }

        }
       
        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment, string tag)
        {
            Android.Support.V4.App.FragmentTransaction ft = SupportFragmentManager.BeginTransaction();
            ft.Replace(Resource.Id.fragmentContainer, fragment, tag);
            ft.Commit();
        }


        protected override void OnDestroy()
        {
            base.OnDestroy();
            mUrl = null;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                this.Finish();
            }
            // Home finishes the activity outright and skips the history walk in OnBackPressed;
            // every other item goes to the base class.
            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
          

            // Each back press that has page history to go back to adds one to a static count
            // shared through WebViewClientUtils. When the count reaches 3, the cache and history
            // are cleared and the activity closes instead of going back. Example: starting at 0
            // and with nothing else changing the count, two presses each go back one page and the
            // third finishes.
            if (mWebview != null && mWebview.CanGoBack())
            {
                WebViewClientUtils.webViewCount++;
                if (WebViewClientUtils.webViewCount == 3)
                {
                    WebViewClientUtils.webViewCount = 0;
                    mWebview.ClearCache(true);
                    mWebview.ClearHistory();
                    mWebview = null;
                    Finish();

                }

                // mWebview is null here only when the third press has just closed the activity.
                if (mWebview != null)
                    mWebview.GoBack();
            }
            else
            {
                // With no page history left, the count is reset and the cache and history are
                // cleared before closing.
                WebViewClientUtils.webViewCount = 0;
                if (mWebview != null)
                {
                    mWebview.ClearCache(true);
                    mWebview.ClearHistory();
                }
                mWebview = null;
                Finish();
            }
        }

    }
}
