/*
 * A WebViewClient that drives the card entry page and turns its final navigation into a server
 * call. ShouldOverrideUrlLoading watches for addresses containing "H4MeSuccess" or "H4MeCancel".
 * On success it hides the page and passes the address to PostWebviewResponse, which posts the
 * query with the stored transaction id through IMedicineCabinetService and shows a result alert
 * whose OK finishes the activity. On cancel it clears the stored transaction id and finishes at
 * once. Page start and finish show and hide one shared loading dialog, and any SSL error cancels
 * the load and shows a single alert whose Cancel finishes the activity.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Telephony;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using System.Text;
using System.Threading.Tasks;
using Android.Net.Http;
using Android.Graphics;
using Android.Support.V7.App;
using System.Threading;
using CrossCarrier.Services;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
    public class AddCreditCardWebViewUtils : WebViewClient
    {
        /// <summary>
        /// Used for dialogs, preferences, logging and finishing, so it must be non-null before any
        /// navigation reaches ShouldOverrideUrlLoading.
        /// </summary>
        public Activity mCallingActivity;
        private SslErrorHandler mSSLHandler;
        private Android.Support.V7.App.AlertDialog loadingDialog;
        /// <summary>
        /// Stops ShowSSLCertificateErrorAlert from stacking alerts when several SSL errors arrive.
        /// Only the alert's Cancel button resets it.
        /// </summary>
        public bool mIsSSLErrorAlertShown;
        CancellationTokenSource CTS;
        IMedicineCabinetService medicationCabinetSvc;
        private Android.App.AlertDialog dialog;
        private WebView webView;

        public AddCreditCardWebViewUtils(Activity activity, WebView webview)
        {
            this.mCallingActivity = activity;
            this.mIsSSLErrorAlertShown = false;
            // The dialog object is created once here and reused by every show and hide, so
            // repeated page loads share it.
            this.loadingDialog = AlertUtils.DisplayLoadingDialog(this.mCallingActivity, "Loading");
            medicationCabinetSvc = App.Resolve<IMedicineCabinetService>();
            this.webView = webview;
        }
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            // Starts empty, so a null url matches neither marker and falls through to the final
            // branch.
            string stringURL = string.Empty;
            if (url != null)
            {
                stringURL = url.ToString();
                Android.Util.Log.Debug(this.mCallingActivity.Class.SimpleName, stringURL);
            }
            // Substring match anywhere in the address, so a marker inside the query string also
            // counts. Returning false lets the WebView go on and load the address while it is
            // hidden.
            if (stringURL.Contains("H4MeSuccess"))
            {
                webView.Visibility = ViewStates.Invisible;
                PostWebviewResponse(stringURL);
                return false;
            }
            else if (stringURL.Contains("H4MeCancel"))
            {
                webView.Visibility = ViewStates.Invisible;
                SharedPreferencesUtil.setTransactionId(mCallingActivity, "");
                mCallingActivity.Finish();
                return false;
            }
            else
            {
                // Returning true tells the WebView the navigation is handled here, so other link
                // or redirect navigations are not loaded. The initial LoadUrl and PostUrl calls do
                // not pass through this method.
                return true;
            }
        }
        /// <summary>
        /// async void, so callers cannot await it. The loading dialog is shown before the request
        /// and hidden only after SucessWebviewResponseAsync completes.
        /// </summary>
        public async void PostWebviewResponse(string requestString)
        {
            this.ShowLoadingIndicator();
            await this.SucessWebviewResponseAsync(requestString);
            this.HideLoadingIndicator();
        }
        public async Task SucessWebviewResponseAsync(string responseString)
        {
            string[] temp = responseString.Split('?');
            if (temp.Length > 1)
            {
                responseString = temp[1];
            }
            // Read from shared preferences, where the cancel path and the error path here reset it
            // to an empty string.
            string transacionId = SharedPreferencesUtil.getTransactionId(mCallingActivity);
            CTS = new CancellationTokenSource();
            var sucess = await medicationCabinetSvc.AddCreditCardPost(CTS.Token, transacionId, responseString);
            // The success and error handlers each hide the page and show a non-cancelable alert
            // whose OK runs OkAndGoAction, so the user leaves only through that button. An invalid
            // session goes to the app-wide expiry handling instead.
            sucess.OnSuccess(response =>
            {
                webView.Visibility = ViewStates.Invisible;
                Android.App.AlertDialog.Builder alert = AlertUtils.ShowAlert(mCallingActivity, "", Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_Credit_Card_Added"), Localization.SharedLocalization.GetString("Common_OK"), this.OkAndGoAction, null);
                alert.Create();
                dialog = alert.Show();
                dialog.SetCancelable(false);
            }).OnInvalidSession(() =>
            {
                MainApp.Me.HandleSessionExpired(mCallingActivity);
            }).OnError(ex =>
            {
                webView.Visibility = ViewStates.Invisible;
                Android.App.AlertDialog.Builder alert = AlertUtils.ShowAlert(mCallingActivity, "", Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_Add_Credit_Card_Error_Title"), Localization.SharedLocalization.GetString("Common_OK"), this.OkAndGoAction, null);
                alert.Create();
                dialog = alert.Show();
                dialog.SetCancelable(false);
                // Only the error path clears the transaction id; success leaves it stored.
                SharedPreferencesUtil.setTransactionId(mCallingActivity, "");
            });
        }
        public override void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
            // The base handler runs only when a loading dialog exists.
            if (this.loadingDialog != null)
            {
                this.ShowLoadingIndicator();
                base.OnPageStarted(view, url, favicon);
            }
        }
        /// <summary>
        /// Restores the page and dismisses the alert without leaving the screen.
        /// </summary>
        private void OkAction()
        {
            webView.Visibility = ViewStates.Visible;
            if (dialog != null)
            {
                if (dialog.IsShowing)
                {
                    dialog.Dismiss();
                }
            }
        }
        /// <summary>
        /// OK handler of the result alerts: it hides the page, dismisses the alert if it is still
        /// showing, and finishes the activity.
        /// </summary>
        private void OkAndGoAction()
        {
            webView.Visibility = ViewStates.Invisible;
            if (dialog != null)
            {
                if (dialog.IsShowing)
                {
                    dialog.Dismiss();
                }
            }
            this.mCallingActivity.Finish();
        }
        public override void OnPageFinished(WebView view, string url)
        {
            this.HideLoadingIndicator();
            base.OnPageFinished(view, url);
        }
        public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            base.OnReceivedError(view, request, error);
        }
        /// <summary>
        /// The base implementation cancels the load, and ShowSSLCertificateErrorAlert cancels it
        /// again through mSSLHandler, so the page never proceeds past the error and the only choice
        /// offered is to leave.
        /// </summary>
        public override void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
        {
            base.OnReceivedSslError(view, handler, error);
            mSSLHandler = handler;
            ShowSSLCertificateErrorAlert();
        }
        private void ShowLoadingIndicator()
        {
            // Skips showing while the activity is finishing, since showing a dialog on a finishing
            // activity can fail.
            if (this.loadingDialog != null && this.mCallingActivity != null && this.mCallingActivity.IsFinishing == false)
            {
                this.loadingDialog.Show();
            }
        }
        public void HideLoadingIndicator()
        {
            // Any exception from dismissing is swallowed, so hiding never throws back into the
            // WebView callbacks.
            try
            {
                if (this.loadingDialog != null)
                {
                    if (this.loadingDialog.IsShowing)
                    {
                        this.loadingDialog.Dismiss();
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        private void ShowSSLCertificateErrorAlert()
        {
            // Cancels the pending load even when an alert is already showing.
            this.mSSLHandler.Cancel();
            if (!this.mIsSSLErrorAlertShown)
            {
                this.mIsSSLErrorAlertShown = true;
                Android.App.AlertDialog.Builder alertDialog = new Android.App.AlertDialog.Builder(this.mCallingActivity);
                alertDialog.SetMessage("Your current connection is using a security certificate that couldn't be verified at this time.");
                alertDialog.SetNegativeButton("Cancel", (senderAlert, args) =>
                {
                    this.mIsSSLErrorAlertShown = false;
                    this.mCallingActivity.Finish();
                });
                alertDialog.SetCancelable(false);
                alertDialog.Create().Show();
            }
        }
    }
}
