using System;

using Android.App;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Views;

using Fragment = Android.App.Fragment;
using OldToolbar = Android.Support.V7.Widget.Toolbar;
using Toolbar = Android.Widget.Toolbar;
using Android.Widget;
using Android.Views.InputMethods;
using Android.Content;
using CrossCarrier.Services;
using System.Net.Http;
using Android.Net;
using XamSvg;
using Android.Graphics.Drawables;
using XamSvg.Shared.Cross;

namespace CrossCarrier.Droid
{
	/// <summary>
	/// Landing page for another virtual-visit option. Same layout pattern as
	/// AmwellLandingPageFragment, with a different listing and link.
	/// </summary>
	public class DoctorOnDemandFragement:Android.App.Fragment
	{
		Activity _activity;
		TextView _doctorOnDemantText;
		TextView _premiumQuality;
		Button _doctorOnDemandBtn;
		Button _doctonDemandImag;
		View view;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.doctorOnDemandLayout, container, false);
            // The cast throws InvalidCastException unless the host is VirtualVisitsActivity.
            _activity = (VirtualVisitsActivity)base.Activity;
            _doctorOnDemantText = (TextView)view.FindViewById(Resource.Id.ondemandText);
            _premiumQuality = (TextView)view.FindViewById(Resource.Id.premiumQuality);
            _doctorOnDemandBtn = (Button)view.FindViewById(Resource.Id.doctudeDemandBtn);
            _doctorOnDemandBtn.SetStandardPositiveButtonDrawable(_activity);
            _doctonDemandImag = (Button)view.FindViewById(Resource.Id.doctorOnDemandImg);
            SvgBitmapDrawable graphic = SvgFactory.GetDrawable (base.Activity.Resources, Resource.Raw.doctorondemand, 0, 0, null, true, SvgFillMode.FitCenter);
            _doctonDemandImag.Background = graphic;

            string link = _activity.Resources.GetString(Resource.String.advocate_medical_virtual_visits_link);
            // The anchor comes before the resource text. LinkMovementMethod is what makes the
            // anchor respond to taps.
            _doctorOnDemantText.TextFormatted = Android.Text.Html.FromHtml("<a href=\"http://www.doctorondemand.com/coverage\">Click here</a> "+link);
            _doctorOnDemantText.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
			link = _activity.Resources.GetString(Resource.String.premium);
			// The resource text comes first, so it has to read naturally into the trailing "click
			// here."
			_premiumQuality.TextFormatted = Android.Text.Html.FromHtml(link + "<a href=\"https://www.member-portal.example/Assets/Pdfs/Premium_Overview.pdf\">click here.</a> ");
			_premiumQuality.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
            // A new button is inflated each time, so this subscription happens once per view.
            _doctorOnDemandBtn.Click += ShareToBrowser;
            return view;
        }

		private void ShareToBrowser(object sender, EventArgs e) {
            Com.Adobe.Mobile.Analytics.TrackAction("doctor on demand", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:virtual visits:doctor on demand", "dordedex:health4me:search:virtual visits:doctor on demand", ""));
            var uri = Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=com.doctorondemand.android.patient&hl=en");
            var intent = new Intent(Intent.ActionView);
            intent.SetData(uri);
            // The chooser forces the app picker instead of any default handler.
            var chooserIntent = Intent.CreateChooser(intent, "Open with");
            StartActivity(chooserIntent);
		}
        public override void OnResume()
        {
            base.OnResume();
            // Counted as a page view on every resume, including returns from the back stack.
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:search:virtual visits:doctor on demand", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:search:virtual visits:doctor on demand"));
        }
    }
}
