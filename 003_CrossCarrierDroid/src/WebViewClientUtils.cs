/*
 * WebViewClient that shows a progress view and a loading dialog while pages load and steers
 * certain URLs. ShouldOverrideUrlLoading lets the WebView handle URLs starting with "ehp" or
 * containing "renmefen", wraps the first PDF link in the Google Docs viewer, and loads everything
 * else itself. OnPageStarted and OnPageFinished show and hide the two indicators. OnPageStarted
 * also closes the calling activity on a simulatebackbutton URL and can reload an alerts page once
 * with a cleared cache. The SSL handler from OnReceivedSslError is kept for the Continue and
 * Cancel alert.
 */
using System;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.App;
using Android.Webkit;
using Android.Widget;
using Android.Media;
using Android.Net.Http;
using Android.Util;
using Android.Graphics;
using Android.Content;
using Android.Support.V7.App;

using AlertDialog = Android.Support.V7.App.AlertDialog;
using Android.Runtime;
using CrossCarrier.Localizations;
using CrossCarrier.Services;
using System.Timers;
using static Android.Support.V7.Widget.RecyclerView;
using Android.Graphics.Drawables;
using Newtonsoft.Json;
using Fragment = Android.Support.V4.App.Fragment;
using ManageFragment = Android.Support.V4.App.FragmentManager;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;

namespace CrossCarrier.Droid
{
    public class WebViewClientUtils : WebViewClient
    {

        public Activity mCallingActivity;
        public View mProgressIndicator { get; set; }
        public string showDownloadButton { get; set; }
        public string countryId { get; set; }
        public string countryName { get; set; }
        public string intelType { get; set; }
        public string clientId { get; set; }
        private SslErrorHandler mSSLHandler;
        public bool mIsSSLErrorAlertShown;
        private AlertDialog loadingDialog;
        /// <summary>
        /// Static, so its value is shared by all instances; ShouldOverrideUrlLoading resets it to
        /// 0, and OnPageStarted acts only when it is 1.
        /// </summary>
        public static int webViewCount;

        /// <summary>
        /// Per-instance flag set to 1 after the first PDF is wrapped, so later PDF links load
        /// directly.
        /// </summary>
        private int count = 0;

        public WebViewClientUtils(Activity activity)
        {
            mCallingActivity = activity;
            mIsSSLErrorAlertShown = false;

            // The dialog is built once here and then shown and dismissed per page; it is set to
            // null after a simulatebackbutton URL.
            loadingDialog = AlertUtils.DisplayLoadingDialog(mCallingActivity, "Loading");

        }


        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            webViewCount = 0;
            // The checks use the lowercased URL, but the URL is loaded with its original casing.
            if (url.ToLower().StartsWith("ehp"))
            {
                if (loadingDialog != null)
                {
                    HideLoadingIndicator();
                }

                // Returning false lets the WebView load the URL itself.
                return false;
            }
            else if (url.ToLower().Contains("renmefen"))
            {
                return false;
            }
            else if (url.ToLower().Contains(".pdf") && count == 0 && !url.ToLower().Contains("docs.google.com"))
            {
                // The whole original URL, with characters such as ':' and '/' percent-encoded,
                // becomes the url query value of the viewer link. URLs already containing
                // docs.google.com are skipped, so a viewer link is not wrapped twice.
                url = ("https://docs.google.com/gview?embedded=true&url=" + Uri.EscapeDataString(url));
                count = 1;
            }
            

            // Returning true after LoadUrl means this client has loaded the URL into the same view
            // itself.
            view.LoadUrl(url);


            return true;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            HideProgressView();
            HideLoadingIndicator();
            base.OnPageFinished(view, url);
        }



        public override void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
        {
           // Runs when webViewCount is 1, a value this class never sets itself. Incrementing it to
           // 2 before the reload stops the reloaded page from entering this branch again. The
           // "alerts" check is case-sensitive.
           if (webViewCount == 1 && url.Contains("alerts")) {
               webViewCount++;
               view.ClearCache(true);
               view.ClearHistory();
               view.LoadUrl(url);
               return;
           }
            
            // With no dialog, only the progress view is shown.
            if (loadingDialog != null)
            {
                ShowProgressView();
                ShowLoadingIndicator();
                base.OnPageStarted(view, url, favicon);
            }
            else
            {
                ShowProgressView();
                base.OnPageStarted(view, url, favicon);
            }

            // A URL containing simulatebackbutton acts as a close signal. The load stops, the view
            // steps back, and the dialog is dismissed and dropped so later callbacks don't show
            // it. Then the calling activity finishes.
            if (url.ToLower().Contains("simulatebackbutton"))
            {
                view.StopLoading();
                view.GoBack();
                if (loadingDialog != null)
                {
                    HideLoadingIndicator();
                    loadingDialog = null;
                }
                mCallingActivity.Finish();
            }
        }



        public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            
            base.OnReceivedError(view, request, error);
        }


        public override void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
        {
            // Keeps the handler so the Continue and Cancel buttons of ShowSSLCertificateErrorAlert
            // can call Proceed or Cancel on it.
            base.OnReceivedSslError(view, handler, error);
            mSSLHandler = handler;
        }

        public void ShowProgressView()
        {
            if (mProgressIndicator != null)
            {
                mProgressIndicator.Visibility = ViewStates.Visible;
            }
        }

        private void ShowLoadingIndicator()
        {
            // Skips showing while the activity is finishing, when the dialog could no longer
            // attach to its window.
            if (loadingDialog != null && mCallingActivity != null && !mCallingActivity.IsFinishing)
            {
                loadingDialog.Show();
            }
        }

        public void HideLoadingIndicator()
        {
            try
            {
                if (loadingDialog != null && loadingDialog.IsShowing)
                {
                    loadingDialog.Dismiss();
                }
            }
            catch (Exception e)
            {
                // this exception can sometimes happen if the activity (plandetails) is destroyed and then this method is run after trying to trigger it from OnPageStarted
            }
            
        }

        public void HideProgressView()
        {
            if (mProgressIndicator != null)
            {
                mProgressIndicator.Visibility = ViewStates.Gone;
            }
        }

        private void ShowSSLCertificateErrorAlert()
        {
            // Once the user chooses Continue, later SSL errors proceed without asking again.
            // Cancel resets the flag, cancels the load, and finishes the activity.
            if (!mIsSSLErrorAlertShown)
            {
                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(mCallingActivity);
                alert.SetMessage("Your current connection is using a security certificate that couldn't be verfied at this time. Do you want to continue?");
                alert.SetPositiveButton("Continue", (senderAlert, args) =>
                {
                    mIsSSLErrorAlertShown = true;
                    mSSLHandler.Proceed();
                });
                alert.SetNegativeButton("Cancel", (senderAlert, args) =>
                {
                    mIsSSLErrorAlertShown = false;
                    mSSLHandler.Cancel();
                    mCallingActivity.Finish();
                });

                alert.Create().Show();
                return;
            }
            mSSLHandler.Proceed();
        }
    }
}
