/*
 * Watches navigation inside the Instamed web view and ends the hosting activity when the page
 * reaches one of its exit URLs. On those exits it reports an error or success state to the caller
 * through the result intent. Between exits it shows a progress view while a page loads. When the
 * page finishes, it hides that view and the loading dialog opened in the constructor.
 */
using System;
using Android.Webkit;
using Android.Net.Http;
using CrossCarrier.Model;
using Android.Content;
using Android.App;
using Android.Views;
using Android.Graphics;

namespace CrossCarrier.Droid
{
	public class InstamedWebViewClient : WebViewClient
	{
		public InstamedWebViewActivity Context;
		private SslErrorHandler sslHandler;
		private Android.Support.V7.App.AlertDialog loadingDialog;
		public bool isSSLErrorAlertShown;
        private bool loadingFinished;
		private bool redirect;
		private WebView webView;
		public bool ShouldRefreshDetails;
		public View ProgressIndicator { get; set; }

		public InstamedWebViewClient(InstamedWebViewActivity context, WebView webView) : base()
		{
			Context = context;
			// The dialog appears as soon as the client is created and stays until a page finishes
			// or an exit URL closes everything.
			loadingDialog = AlertUtils.DisplayLoadingDialog(Context, "Loading...");
			this.webView = webView;
		}

		public override void OnPageFinished(WebView view, string url)
		{
			try
			{
				DismissLoadingDialog();
				HideProgressView();
				base.OnPageFinished(view, url);
			}
			catch (Exception)
			{
			}
		}

		public override void OnPageStarted(WebView view, string url, Bitmap favicon)
		{
			loadingFinished = false;
			// These are substring matches checked in this order. A URL containing both "cancel"
			// and "confirm" closes without a result, and one containing "SSOError" and "confirm"
			// reports an error.
			if (url.Contains("SSOError") || url.Contains("closeMe"))
			{
                CloseAllDialogs();
                Intent intent = new Intent();
                intent.PutExtra("state",(int)WebViewFragmentExitState.WebViewFragmentExitStateError);
                // Both reporting exits return Result.Ok, so the caller tells error from success by
                // the "state" extra, not by the result code.
                Context.SetResult(Result.Ok, intent);
                Context.Finish();
                return;
			}
			else if(url.Contains("cancel"))
			{
                CloseAllDialogs();
                // No result is set here, so the caller sees the default cancelled result.
                Context.Finish();
                return;
			}
            else if (url.Contains ("confirm"))
			{
				CloseAllDialogs();
				ShouldRefreshDetails = true;
                Intent intent = new Intent();
                intent.PutExtra("state", (int)WebViewFragmentExitState.WebViewFragmentExitStateSuccess);
                Context.SetResult(Result.Ok, intent);
                Context.Finish();
                return;
            }
            ShowProgressView();
			base.OnPageStarted(view, url, favicon);
		}

		public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
		{
			base.OnReceivedError(view, request, error);
		}

		public override void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
		{
			base.OnReceivedSslError(view, handler, error);
			sslHandler = handler;
			// Any certificate error cancels the load instead of proceeding.
			sslHandler.Cancel();
		}

		public void ShowProgressView()
		{
			if (ProgressIndicator != null)
			{
				ProgressIndicator.Visibility = ViewStates.Visible;
			}
		}

		public void HideProgressView()
		{
			if (ProgressIndicator != null)
			{
				ProgressIndicator.Visibility = ViewStates.Gone;
			}
		}

		public void DismissLoadingDialog()
		{
			try
			{
				if ((loadingDialog != null) && (loadingDialog.IsShowing))
				{
					loadingDialog.Dismiss();
				}
			}
			catch (Exception)
			{
			}
		}

        /// <summary>
        /// Does what DismissLoadingDialog does and also hides the progress view; it runs before
        /// leaving the activity.
        /// </summary>
        public void CloseAllDialogs()
        {
			DismissLoadingDialog();
			if(null!=ProgressIndicator)
			{
				ProgressIndicator.Visibility = ViewStates.Gone;
			}
		}

    }
}
