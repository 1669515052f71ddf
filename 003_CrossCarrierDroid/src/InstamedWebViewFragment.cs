/*
 * Shows one Instamed page chosen by view type. On view creation it configures the web view,
 * attaches the client that watches for exit URLs, and starts authentication from the stored
 * session. On success it sets session cookies and loads the page URL. On failure, or when a
 * session is missing, it closes the loading dialog and shows a toast. ViewType must be set before
 * the view is created, since OnCreateView reads it.
 */
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CrossCarrier;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace CrossCarrier.Droid
{
	public class InstamedWebViewFragment : Android.Support.V4.App.Fragment
	{
		public InstamedViewType ViewType { get; set; }
		public WebView webView { get; set; }

		private InstamedWebViewClient webViewClient;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View rootView = inflater.Inflate(Resource.Layout.instamed_web_view, container, false);
			webView = rootView.FindViewById<WebView>(Resource.Id.instamed_web_view);
			webView.Settings.JavaScriptEnabled = true;
			webView.Settings.LoadWithOverviewMode = true;
			webView.Settings.UseWideViewPort = true;
			// The cast requires the host activity to be InstamedWebViewActivity; any other host
			// throws here.
			webViewClient = new InstamedWebViewClient((InstamedWebViewActivity)this.Activity, webView);
			webView.SetWebViewClient(webViewClient);
			// The task is not awaited, so the view is returned while authentication is still
			// running, and the callbacks arrive later.
			LoadInstamed(ViewType);
			return rootView;
		}

		public async Task<HttpResponseMessage> LoadInstamed(InstamedViewType viewType)
		{
			ViewType = viewType;
            RenmeFenAuthUtil util = new RenmeFenAuthUtil();
            return await util.Authenticate(CrossCarrier.HSID.Hsid.Instance.SmSession, didAuthenticate, authenticationDidFail);
		}

        private void didAuthenticate(string smsession, string jsession)
        {
            // Either session being null counts as failure, the same as the fail callback.
            if (smsession == null || jsession == null)
            {
                // Activity is null once the fragment is detached, and in that case the error is
                // dropped without a message.
                if (this.Activity != null)
                {
                    webViewClient.DismissLoadingDialog();
                    Toast.MakeText(this.Activity, "Error loading Instamed, please try again later", ToastLength.Long).Show();
                }
            }
            else
            {
                LoadRequestWithToken(smsession, jsession);
            }
        }

        private void authenticationDidFail(string message)
        {
            if (this.Activity != null)
            { 
                webViewClient.DismissLoadingDialog();
                Toast.MakeText(this.Activity, "Error loading Instamed, please try again later", ToastLength.Long).Show();
            }
        }

		private void LoadRequestWithToken(string smsession, string jsessionid)
		{
			string url = GetInstamedUrl(ViewType);
            Dictionary<string, string> additionalHttpHeaders = new Dictionary<string, string>();
            // Both sessions go out twice: as a Cookie header on this first request and, below, as
            // stored cookies for later requests from the web view.
            string miscHeader = String.Format("SMSESSION={0};JSESSIONID={1}", smsession, jsessionid);
			string sm = "SMSESSION=" + smsession;
			string js = "JSESSIONID=" + jsessionid;
            additionalHttpHeaders.Add("Cookie", miscHeader);
 			CookieManager cookieManager = CookieManager.Instance;
			cookieManager.SetAcceptCookie(true);
			// Clearing first means cookies from an earlier session cannot mix with the new pair.
			cookieManager.RemoveAllCookie();
			cookieManager.SetCookie(".member-portal.example", sm);
			cookieManager.SetCookie(".member-portal.example", js);
			webView.LoadUrl(url, additionalHttpHeaders);
		}

		private static string GetInstamedUrl(InstamedViewType viewType)
		{
			// An unlisted view type leaves the path empty, so the base path alone is loaded.
			string path = "";
			switch (viewType)
			{
				case InstamedViewType.InstamedViewTypeAccounts:
					path = "/member/hsidMobSsoOutBound.do?partner=sso_SSOPartner_InstamedMyClaimPayAccounts&psnName=link.nav.ca.myclaimpaymentAccounts.hsid&csId=12054&requestor=/hsidMobClaimSearchAction";
					break;
				case InstamedViewType.InstamedViewTypeHistory:
					path = "/member/hsidMobSsoOutBound.do?partner=sso_SSOPartner_InstamedMyClaimPay&psnName=link.nav.ca.myclaimpayments.hsid&csId=12055&requestor=/hsidMobClaimSearchAction";
					break;
				case InstamedViewType.InstamedViewTypePayClaim:
					path = "/member/hsidMobClaimsSsoOutBound.do?partner=sso_SSOPartner_INSMEMPAY&RETURN_URL=/member/";
					break;
				case InstamedViewType.InstamedViewTypeHelp:
					path = "/member/hsidMobExternalURLLayout.do?psnName=link.nav.ca.paymentHelp.hsid&csId=11299&requestor=/hsidMobClaimContentDetails";
					break;
			}
            return EnvManager.Instance.WebViewInstamedPath() + path;
		}
	}
}
