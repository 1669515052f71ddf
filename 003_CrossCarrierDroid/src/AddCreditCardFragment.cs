/*
 * Shows the card entry page in a WebView. OnCreateView inflates the layout and resolves the
 * address: the constructor value first, then the host activity's webViewURL. It then attaches an
 * AddCreditCardWebViewUtils client with JavaScript enabled and starts loading. OnStart loads
 * again, posting postDataString when hasPostData is set, or doing a plain GET when neither flag is
 * set. hasHeaders, hasPostData and postDataString are read only in those two methods, so they must
 * be set before the view is created or started.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Telephony;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using System.Text;
using Android.Net.Http;
using Android.Graphics;
using Android.Support.V4.View;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Support.V4.App;
using Android.Support.Graphics.Drawable;
using Android.Text;
using Android.Support.V7.Widget;
using Android.Support.V4.Widget;
using Com.Adobe.Mobile;
using CrossCarrier.Localizations;
using Android.Views.InputMethods;
using CrossCarrier.Services;
using CrossCarrier.Droid.IHR;

namespace CrossCarrier.Droid
{
    public class AddCreditCardFragment : Android.App.Fragment
    {
        private AddCreditCardActivity mActivity;
        private WebView webView;
        private AddCreditCardWebViewUtils mWebviewClient;
        public string url { get; set; }
        public bool hasHeaders { get; set; }
        public bool hasPostData { get; set; }
        public string postDataString { get; set; }
        public string postHeadersString { get; set; }
        public bool isHRA { get; set; }

        /// <summary>
        /// Used when the system recreates the fragment. mActivity and url stay null, and
        /// OnCreateView then takes the address from the host activity.
        /// </summary>
        public AddCreditCardFragment()
        {
        }

        public AddCreditCardFragment(AddCreditCardActivity activity, string url)
        {
            this.mActivity = activity;
            this.url = url;
        }

        public override void OnStart()
        {
            base.OnStart();
            // The body is sent as UTF-8 bytes, so postDataString must be non-null whenever
            // hasPostData is true, or GetBytes throws.
            if(hasPostData)
            {
                webView.Settings.BuiltInZoomControls = true;
                webView.Settings.LoadWithOverviewMode = false;
                webView.Settings.UseWideViewPort = true;
                webView.Settings.SetPluginState(WebSettings.PluginState.On);
                webView.Settings.DomStorageEnabled = true;
                webView.PostUrl(this.url, Encoding.UTF8.GetBytes(this.postDataString));
            }
            else if (!hasHeaders && !hasPostData)
            {
                webView.LoadUrl(url);
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetHasOptionsMenu(true);

            // The type check lets the fragment live in any activity; only
            // BaseActivityActionBarActivity hosts get the toolbar title.
            if(Activity is BaseActivityActionBarActivity)
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription("Add Card");
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                // Delegates to the activity's back handling, which for AddCreditCardActivity
                // finishes it.
                Activity.OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.AddCreditCardLayout, container, false);
            webView = view.FindViewById<WebView>(Resource.Id.addCreditCardPayment);
            // ?? keeps a constructor-supplied address. The ?. yields null when the host is not an
            // AddCreditCardActivity.
            url = url ?? (Activity as AddCreditCardActivity)?.webViewURL;
            // Built with Activity rather than mActivity, so the client gets a host even after
            // recreation through the parameterless constructor.
            mWebviewClient = new AddCreditCardWebViewUtils(Activity, webView);
            webView.Settings.JavaScriptEnabled = true;
            webView.SetWebViewClient(mWebviewClient);
            // The dictionary is empty, so this load sends no extra headers.
            if (hasHeaders)
            {
                Dictionary<string, string> headers = new Dictionary<string, string>();
                webView.LoadUrl(url, headers);
            }
            else
            {
                webView.LoadUrl(url);
            }
            return view;
        }
    }
}
