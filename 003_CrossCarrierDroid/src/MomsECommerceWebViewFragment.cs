/*
 * Shows the payment page in a web view. It registers the web view with the host activity, installs
 * MomsECommerceWebViewUtils as the client, sets the toolbar title, and opens the page by POSTing
 * the order amount, the order id and a configured customer id. The properties must be set before
 * the view is created, because OnCreateView reads them.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Webkit;
using CrossCarrier.Utilities;

namespace CrossCarrier.Droid
{
	public class MomsECommerceWebViewFragment : Fragment
	{
		WebView webView;
		MomsECommerceWebViewUtils webViewClientUtils;
		MomsECommerceWebViewActivity activity;

		public string mTitle { get; set; }
		public string amount { get; set; }
		public string orderId { get; set; }

		public MomsECommerceWebViewFragment()
		{
		}

		/// <summary>
		/// Keeps the host passed in; the parameterless constructor leaves it null, so OnCreateView
		/// falls back to Activity.
		/// </summary>
		public MomsECommerceWebViewFragment(Android.App.Activity inActivity)
		{
			activity = (MomsECommerceWebViewActivity)inActivity;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var v = inflater.Inflate(Resource.Layout.MomsECommerceWebViewLayout, container, false);
			webView = v.FindViewById<WebView>(Resource.Id.webView);
			activity = activity ?? (MomsECommerceWebViewActivity)Activity;
			// The activity reads this web view's URL on Back and Home.
			activity.mWebview = webView;

			webViewClientUtils = new MomsECommerceWebViewUtils(Activity, this, webView);

			webView.Settings.JavaScriptEnabled = true;
			webView.SetWebViewClient(webViewClientUtils);

			if (mTitle != null)
			{
				if (Activity is BaseActivityActionBarActivity)
				{
					((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(mTitle);
				}

			}
			else
			{
				if (Activity is BaseActivityActionBarActivity)
				{
					((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription("Payment");
				}

			}



			// Builds the form body: amount "76.5" and order "A1" give
			// "amount=76.5&ticketno=A1&trxcustid=" followed by the configured id. It is sent as
			// UTF-8 bytes.
			var trustCommerceDataString = "amount=" + amount + "&ticketno=" + orderId + "&trxcustid=" + EnvManager.Instance.TRUST_COMMERCE_TRXCUSTID();
			var trustCommerceDataBytes = System.Text.Encoding.UTF8.GetBytes(trustCommerceDataString);
			webView.PostUrl("https://mom.trustcommerce.com/trustcommerce_payment/index.php", trustCommerceDataBytes);

			return v;

		}

		public override void OnResume()
		{
			base.OnResume();


			Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:moms on the move:ecommerce screen", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:moms on the move:ecommerce screen"));



		}

	} //end of class
}
