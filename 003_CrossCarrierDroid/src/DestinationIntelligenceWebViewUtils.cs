/*
 * Bridges a destination-intelligence page and its native fragment. The constructor configures the
 * WebView and registers a JavaScript object under the name Android. After every page load,
 * OnPageFinished injects five script calls that read hidden input fields by ID and pass their
 * values to that object. The object's methods store the values on this client, and for the
 * download flag and country name they also post to the UI thread to update the fragment. The
 * download button later reads the stored IDs, name and type.
 */
using Android.App;
using Android.Content;
using Android.Provider;
using Android.Webkit;
using System;
using Java.Interop;
using Android.Graphics;

namespace CrossCarrier.Droid
{
    public class DestinationIntelligenceWebViewUtils : WebViewClientUtils
    {

        /// <summary>
        /// IDs of the hidden input elements the page is expected to contain. Each value is read
        /// with document.getElementById(id).value.
        /// </summary>
        const string HDN_DOWNLOAD_BUTTON_VISIBLE_KEY = "hdnShowDownload";
        const string HDN_COUNTRY_ID = "hdnCountryId";
        const string HDN_COUNTRY_NAME = "hdnCountryName";
        const string HDN_INTEL_TYPE = "hdnIntelType";
        const string HDN_CLIENT_ID = "hdnClientId";

        private DestinationIntelligenceWebFragment fragment;
        private WebView webView;
        public string showDownloadButton { get; set; }
        public string countryId { get; set; }
        public string countryName { get; set; }
        public string intelType { get; set; }
        public string clientId { get; set; }
        public DestinationIntelligenceWebViewUtils(Activity activity, DestinationIntelligenceWebFragment frag, WebView webView) : base (activity)
        {
            this.fragment = frag;
            this.webView = webView;
            this.webView.Settings.JavaScriptEnabled = true;
            this.webView.Settings.JavaScriptCanOpenWindowsAutomatically = true;
            this.webView.Settings.SetAppCacheEnabled(true);
            this.webView.Settings.LoadWithOverviewMode = true;
            this.webView.Settings.UseWideViewPort = true;
            // The name Android must match window.Android in the scripts injected by
            // OnPageFinished.
            this.webView.AddJavascriptInterface(new MyJavaScriptInterface(fragment.Activity, this), "Android");
        }

        public override void OnPageFinished(WebView view, string url)
        {
            // Each javascript: URL runs inside the loaded page. If an element is missing, reading
            // .value throws inside that script, so its bridge method is not called and the earlier
            // value on this client stays.
            view.LoadUrl("javascript:window.Android.showShowDownload(document.getElementById('" + HDN_DOWNLOAD_BUTTON_VISIBLE_KEY + "').value);");
            view.LoadUrl("javascript:window.Android.showCountryName(document.getElementById('" + HDN_COUNTRY_NAME + "').value);");
            view.LoadUrl("javascript:window.Android.showClientId(document.getElementById('" + HDN_CLIENT_ID + "').value);");
            view.LoadUrl("javascript:window.Android.showCountryId(document.getElementById('" + HDN_COUNTRY_ID + "').value);");
            view.LoadUrl("javascript:window.Android.showIntelType(document.getElementById('" + HDN_INTEL_TYPE + "').value);");
            base.OnPageFinished(view, url);
        }
        /// <summary>
        /// The WebView invokes its exported methods from page script on a thread other than the UI
        /// thread. For that reason the methods that touch views go through RunOnUiThread, while the
        /// others only assign strings.
        /// </summary>
        class MyJavaScriptInterface : Java.Lang.Object
        {
            Android.Content.Context context;
            DestinationIntelligenceWebViewUtils webViewUtils;
            public MyJavaScriptInterface(Android.Content.Context c, DestinationIntelligenceWebViewUtils webViewUtils)
            {
                this.context = c;
                this.webViewUtils = webViewUtils;
            }
            [Android.Webkit.JavascriptInterface, Export]
            public void showCountryId(String input)
            {
                // Null from the page is ignored, so an earlier value is kept.
                if (input != null)
                {
                    webViewUtils.countryId = input;
                }

            }

            [Android.Webkit.JavascriptInterface, Export]
            public void showClientId(String input)
            {
                if (input != null)
                {
                    webViewUtils.clientId = input;
                }

            }
            [Android.Webkit.JavascriptInterface, Export]
            public void showIntelType(String input)
            {
                if (input != null)
                {
                    webViewUtils.intelType = input;
                }

            }

            [Android.Webkit.JavascriptInterface, Export]
            public void showShowDownload(String input)
            {
                if (input != null)
                {
                    webViewUtils.showDownloadButton = input;
                    if (webViewUtils.fragment != null)
                    {
                        webViewUtils.fragment.Activity.RunOnUiThread(() =>
                        {
                            try
                            {
                                // bool.Parse accepts true or false in any letter case, with
                                // surrounding white space. For example, "True" shows the bar,
                                // while "yes" or an empty string throws FormatException and the
                                // bar is hidden.
                                webViewUtils.fragment.SetNativeDownloadBarState(bool.Parse(input));
                            }
                            catch (Exception)
                            {
                                webViewUtils.fragment.SetNativeDownloadBarState(false);
                            }
                        });
                    }
                }
            }

            [Android.Webkit.JavascriptInterface, Export]
            public void showCountryName(String input)
            {
                if (input != null)
                {
                    // The name is stored before posting, so PopulateCountryText, which runs later
                    // on the UI thread, finds it set.
                    webViewUtils.countryName = input;
                    if (webViewUtils.fragment != null)
                    {
                        webViewUtils.fragment.Activity.RunOnUiThread(() =>
                        {
                            webViewUtils.fragment.PopulateCountryText();
                        });
                    }
                }
            }
        }
    }
}
