/*
 * Loads the direct pay web page for one provider into a web view. The URL is the global direct pay
 * path followed by the providerID extra from the launching intent.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Webkit;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
	public class RequestPayFragment : Fragment
	{
		WebView directPayWebView;
		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View rootView = inflater.Inflate(Resource.Layout.request_pay_page, container, false);
			directPayWebView = rootView.FindViewById<WebView>(Resource.Id.directPayWebView);

			// Only activities of this base type offer the toolbar title helper; other hosts keep
			// their own title.
			if (Activity is BaseActivityActionBarActivity)
			{
				((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("ProviderSearch_RequestDirectPay"));
			}

			var providerId = Activity.Intent.GetStringExtra("providerID");
			// A missing extra is null and concatenates as nothing, so the bare path is loaded.
			var url = EnvManager.Instance.GetGlobalUrlForPath(CrossCarrier.WebViewConstants.Global.DirectPay) + providerId;
			directPayWebView.LoadUrl(url);
			return rootView;
		}

	}
}
