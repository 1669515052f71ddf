/*
 * Hosts a WebView that loads the url property in one of three ways: a plain load with optional
 * identity headers taken from the shared configuration, a form POST, or a GET made after
 * authenticating with the current session and passing the resulting session cookies. OnCreateView
 * creates the view and makes the first load. OnStart runs after it in the fragment lifecycle and
 * adds the POST or the authenticated load when hasPostData is set. The public properties are read
 * in those callbacks, so they must be set before the fragment is shown.
 */
using Android.App;
using Android.OS;
using Android.Webkit;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;
using CrossCarrier.HSID;
using System;
using System.Net.Http;
using CrossCarrier.Model.Configuration;
using System.Net.Http.Headers;
using System.Text;

namespace CrossCarrier.Droid
{
	public class BasicWebViewFragment : Android.Support.V4.App.Fragment
    {
		WebView webView;
		WebViewClientUtils mWebviewClient;
		/// <summary>
		/// Read without a null check in OnCreateView through ToLower, so it must be non-null before
		/// the view is created.
		/// </summary>
		public string url { get; set; }
		public bool hasHeaders { get; set; }
        public bool hasPostData { get; set; }
        public string postDataString { get; set; }
        public string postHeadersString { get; set; }
        public bool isHRA { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
			base.OnCreate(savedInstanceState);
        }

        public override async void OnStart()
        {
			base.OnStart();

            // Runs after OnCreateView, so webView is already assigned; isHRA picks between posting
            // postDataString directly and the authenticated handbook load.
            if (hasPostData)
            {
                if (isHRA)
                {
                    webView.Settings.BuiltInZoomControls = true;
                    webView.Settings.LoadWithOverviewMode = false;
                    webView.Settings.UseWideViewPort = true;
                    webView.Settings.SetPluginState(Android.Webkit.WebSettings.PluginState.On);
                    webView.Settings.DomStorageEnabled = true;
                    // The body is the UTF-8 bytes of postDataString, sent with no further
                    // encoding.
                    webView.PostUrl(url, System.Text.Encoding.UTF8.GetBytes(postDataString));
                } else {
                    await LoadMemberHandbooks();
                }
            }
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.WebPageFragment, container, false);
			webView = view.FindViewById<WebView>(Resource.Id.webView1);
			webView.Settings.JavaScriptEnabled = true;
            webView.Settings.SetPluginState(Android.Webkit.WebSettings.PluginState.On);
			// This first load always happens; the header branch below and the loads in OnStart
			// each issue another load that replaces it.
			webView.LoadUrl(url);

			// A match anywhere in the url, ignoring case, closes the host activity right after the
			// load starts.
			if (url.ToLower().Contains ("docs.google.com")) 
			{
				this.Activity.Finish ();
			}

            if (hasHeaders){

				var headers = new System.Collections.Generic.Dictionary<String, String>();
				headers.Add("firstName", Model.Configuration.Configuration.SharedConfiguration.User.FirstName);
				headers.Add("lastName", Model.Configuration.Configuration.SharedConfiguration.User.LastName);
				headers.Add("dordedexDateOfBirth", Model.Configuration.Configuration.SharedConfiguration.GetDateOfBirthDisplay("yyyy-MM-dd"));
				var employeeId = Model.Configuration.Configuration.SharedConfiguration.GetEmployeeID();
				if (String.IsNullOrEmpty(employeeId))
				{
					// Without an employee id the header is still sent, with a fixed string of
					// zeros.
					headers.Add("dordedexEEID", "00000000000");
				}
				else
				{
					headers.Add("dordedexEEID", employeeId);
				}
				webView.LoadUrl(url, headers);
            }

			return view;
		}

		public async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> LoadMemberHandbooks()
		{
			RenmeFenAuthUtil authUtil = new RenmeFenAuthUtil();
			// The returned response is not what drives the page; the outcome arrives through the
			// two callbacks.
			return await authUtil.Authenticate(Hsid.Instance.SmSession, didAuthenticate, authenticationDidFail);
		}

		private void didAuthenticate(string smsession, string jsession)
		{
			// A null in either token is handled the same way as authenticationDidFail.
			if (smsession == null || jsession == null)
			{
				// The fragment may be detached by the time the callback runs; then Activity is
				// null and nothing is shown.
				if (Activity != null)
				{
					Toast.MakeText(this.Activity, "Error authenticating, please try again later", ToastLength.Long).Show();
					this.Activity.Finish();
				}
			}
			else
			{
				LoadRequestWithToken(smsession, jsession);
			}
		}

		private void authenticationDidFail(string message)
		{
			if (Activity != null)
			{
				Toast.MakeText(this.Activity, "Error authenticating, please try again later", ToastLength.Long).Show();
				this.Activity.Finish();
			}
		}

		private void LoadRequestWithToken(string smsession, string jsessionid)
		{
			var headers = new System.Collections.Generic.Dictionary<String, String>();
			var fullCookie = String.Format("SMSESSION={0};JSESSIONID={1}", smsession, jsessionid);
			var smsessionCookie = "SMSESSION=" + smsession;
			var jsessionCookie = "JSESSIONID=" + jsessionid;

			// The tokens travel twice: in a Cookie header on this one request, and in the WebView
			// cookie store for later requests.
			headers.Add("Cookie", fullCookie);

			var cookieManager = CookieManager.Instance;


			cookieManager.SetAcceptCookie(true);
			// Clearing first removes cookies left over from earlier sessions before the new pair
			// is stored.
			cookieManager.RemoveAllCookie();
			cookieManager.SetCookie(".member-portal.example", smsessionCookie);
			cookieManager.SetCookie(".member-portal.example", jsessionCookie);

			// postDataString becomes the query string; for example, a postDataString of a=1&b=2
			// requests the url followed by ?a=1&b=2.
			var requestUrl = url + "?" + postDataString;

            webView.LoadUrl(requestUrl, headers);
		}
	}
}
