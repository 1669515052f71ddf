/*
 * Web view client for the payment page. It shows a loading dialog while each page loads and stops
 * a load that hits a certificate error. The constructor configures the web view and creates the
 * dialog; OnPageStarted shows it and OnPageFinished hides it, reusing the same instance on every
 * navigation.
 */
using Android.Webkit;
using Android.App;
using Android.Content;
using Android.Net.Http;

namespace CrossCarrier.Droid
{
	public class MomsECommerceWebViewUtils : WebViewClient
	{
		WebView webView;
		public Activity mCallingActivity;
		SslErrorHandler mSSLHandler;

		Android.Support.V7.App.AlertDialog loadingDialog;

		public bool mIsSSLErrorAlertShown;

		public MomsECommerceWebViewUtils(Activity activity, MomsECommerceWebViewFragment frag, WebView webView)
		{
			this.webView = webView;

			mCallingActivity = activity;
			loadingDialog = AlertUtils.DisplayLoadingDialog(mCallingActivity, "Loading");

			mIsSSLErrorAlertShown = false;

			this.webView.Settings.JavaScriptEnabled = true;
			this.webView.Settings.JavaScriptCanOpenWindowsAutomatically = false;

			this.webView.Settings.SetAppCacheEnabled(true);

			this.webView.Settings.LoadWithOverviewMode = true;
			this.webView.Settings.UseWideViewPort = true;


		}


		public override void OnPageFinished(WebView view, string url)
		{
			if ((loadingDialog != null) && loadingDialog.IsShowing)
			{
				loadingDialog.Dismiss();
			}

			base.OnPageFinished(view, url);
		}

		public override void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
		{
			base.OnPageStarted(view, url, favicon);

			loadingDialog.Show();


		}

		public override void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
		{
			base.OnReceivedSslError(view, handler, error);

			mSSLHandler = handler;
			// The load is cancelled, so a page with an unverified certificate is not shown.
			mSSLHandler.Cancel();
			ShowSSLCertificateErrorAlert();
		}

		private void ShowSSLCertificateErrorAlert()
		{
			// The flag stops repeated errors from stacking alerts. It resets only when Cancel is
			// tapped, which also closes the calling activity.
			if (mIsSSLErrorAlertShown == false)
			{
				mIsSSLErrorAlertShown = true;

				AlertDialog.Builder builder = new AlertDialog.Builder(mCallingActivity);
				builder.SetMessage("Your current connection is using a security certificate that couldn't be verified at this time.");

				builder.SetNegativeButton("Cancel", delegate (object senderAlert, DialogClickEventArgs args)
				{

					mIsSSLErrorAlertShown = false;
					mCallingActivity.Finish();
				});

				builder.Create().Show();
			}
		}



	}
}
