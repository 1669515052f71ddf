/*
 * Loads a fixed disclosure page into a JavaScript-enabled WebView. Its client is a
 * WebViewClientUtils built with the hosting PlanDisclosureWebViewActivity.
 */
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CrossCarrier.Localizations;
using Newtonsoft.Json;

namespace CrossCarrier.Droid
{
    public class PlanDisclosureWebViewFragment : Android.Support.V4.App.Fragment
    {
        WebView dordedexWestPlanWebView;
        private WebViewClientUtils mWebviewClient;
        private PlanDisclosureWebViewActivity mActivity;

        /// <summary>
        /// Android uses the parameterless constructor when it re-creates the fragment, which leaves
        /// mActivity null until OnCreate runs.
        /// </summary>
        public PlanDisclosureWebViewFragment()
        {
        }

        public PlanDisclosureWebViewFragment(Android.App.Activity activity)
        {
            mActivity = (PlanDisclosureWebViewActivity)activity;
        }
       
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Keeps an activity given to the constructor and otherwise casts the host. A host of
            // any other type makes this cast throw.
            mActivity = mActivity ?? (PlanDisclosureWebViewActivity)Activity;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_plan_disclosure_webview, container, false);
            dordedexWestPlanWebView = view.FindViewById<WebView>(Resource.Id.planDisclosureWebView);
            // mActivity is set by this point because OnCreate, which assigns it, runs before
            // OnCreateView.
            mWebviewClient = new WebViewClientUtils(mActivity);
            dordedexWestPlanWebView.Settings.JavaScriptEnabled = true;
            dordedexWestPlanWebView.SetWebViewClient(mWebviewClient);
            dordedexWestPlanWebView.LoadUrl("https://www.identity-portal.example/content/pages/gehub/Disclosures?HTTP_LANGUAGE=EN");
            return view;
        }
    }
}
