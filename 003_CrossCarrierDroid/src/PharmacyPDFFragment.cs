/*
 * Inflates the pharmacy PDF layout and opens the bundled clinic listing PDF from the app assets.
 * OpenFd throws when the asset is missing or stored compressed, which stops the view from being
 * created.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Webkit;
using CrossCarrier.Model.Configuration;

namespace CrossCarrier.Droid
{
	public class PharmacyPDFFragment : Fragment
	{
		WebView pdfWebView;
		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View rootView = inflater.Inflate(Resource.Layout.pharmacy_pdf_page, container, false);
            this.Activity.Assets.OpenFd("ConvenienceCareAdvantageClinicListing.pdf");
			return rootView;
		}
	}
}
