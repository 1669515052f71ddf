/*
 * Provider-details section for three indicators: quality doctor, accepting new patients, and
 * primary care provider. After the constructor inflates the layout, SetQualityANPPCPSection finds
 * each label and icon button. It makes a pair visible, with an SVG background, only when the
 * provider's IndicatorList contains that indicator's localized text. Only the quality pair is
 * clickable, and it opens a rating dialog whose second button launches BasicWebViewActivity on a
 * program overview document.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.App;
using CrossCarrier.Model;
using Android.Graphics;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
    public class ProviderSearchDetailsQualityANPAndPCPSection : LinearLayout
    {
        View parentView;
        Context context;
        SearchDetails provider;

        /// <summary>
        /// These views are found in SetQualityANPPCPSection, so they are null until it runs.
        /// </summary>
        TextView qualityDoctorTextView, anpTextView, pcpTextView;
        Button qualityDoctorIcon, anpIcon, pcpIcon;

        public ProviderSearchDetailsQualityANPAndPCPSection(Context context) : base(context)
        {
            LayoutInflater layoutInflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            this.context = context;
            parentView = layoutInflater.Inflate(Resource.Layout.provider_search_details_quality_anp_and_pcp_section, null);
            this.AddView(parentView);
        }

        public void SetQualityANPPCPSection(SearchDetails provider)
        {
            this.provider = provider;
            qualityDoctorTextView = parentView.FindViewById<TextView>(Resource.Id.provider_search_details_quality_and_pcp_top_section_textview);
            anpTextView = parentView.FindViewById<TextView>(Resource.Id.provider_search_details_anp_section_center_textview);
            pcpTextView = parentView.FindViewById<TextView>(Resource.Id.provider_search_details_pcp_section_bottom_textview);

            qualityDoctorIcon = parentView.FindViewById<Button>(Resource.Id.provider_search_details_quality_and_pcp_top_section_icon_button);
            anpIcon = parentView.FindViewById<Button>(Resource.Id.provider_search_details_anp_section_center_icon_button);
            pcpIcon = parentView.FindViewById<Button>(Resource.Id.provider_search_details_pcp_section_bottom_icon_button);

           

            // Matching compares against localized strings, so IndicatorList entries must use the
            // same wording as the current localization. For example, a list holding only the
            // quality-doctor text shows just the top pair. This method only turns views on, so a
            // pair whose text is absent stays in whatever state the layout gives it.
            if (provider.IndicatorList.Contains(Localization.SharedLocalization.GetString("ProviderSearch_QualityDoctor")))
            {
                qualityDoctorTextView.Visibility = ViewStates.Visible;
                qualityDoctorIcon.Visibility = ViewStates.Visible;
                // Label and icon share one handler. Each call of this method adds it again, so
                // repeated calls stack one dialog per tap for each call.
                qualityDoctorIcon.Click += QualityDoctorIcon_Click;
                qualityDoctorTextView.Click += QualityDoctorIcon_Click;
                // The SVG becomes the button's background rather than its image.
                var qualityIcon = XamSvg.SvgFactory.GetDrawable(context.Resources, XamSvg.Resource.Raw.blue_star, 0, 0, null, true, XamSvg.Shared.Cross.SvgFillMode.SCALE_TO_FIT);
                qualityDoctorIcon.Background = qualityIcon;
            }

            if (provider.IndicatorList.Contains(Localization.SharedLocalization.GetString("ProviderSearch_AcceptingNewPatients")))
            {
                anpTextView.Visibility = ViewStates.Visible;
                anpIcon.Visibility = ViewStates.Visible;
                var anpSVG = XamSvg.SvgFactory.GetDrawable(context.Resources, XamSvg.Resource.Raw.person_heart, 0, 0, null, true, XamSvg.Shared.Cross.SvgFillMode.SCALE_TO_FIT);
                anpIcon.Background = anpSVG;
            }

            if (provider.IndicatorList.Contains(Localization.SharedLocalization.GetString("ProviderSearch_PrimaryCareProvider")))
            {
                pcpTextView.Visibility = ViewStates.Visible;
                pcpIcon.Visibility = ViewStates.Visible;
                var pcpSVG = XamSvg.SvgFactory.GetDrawable(context.Resources,XamSvg.Resource.Raw.medical_provider, 0, 0, null, true, XamSvg.Shared.Cross.SvgFillMode.SCALE_TO_FIT);
                pcpIcon.Background = pcpSVG;
            }
        }

        void QualityDoctorIcon_Click(object sender, System.EventArgs e)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(context);
            // With SetCancelable(false) here and SetCanceledOnTouchOutside(false) below, neither
            // Back nor an outside tap closes the dialog, so only its two buttons do.
            alert.SetCancelable(false);

            alert.SetTitle(Localization.SharedLocalization.GetString("ProviderSearch_QualityRating"));
            alert.SetMessage(Localization.SharedLocalization.GetString("ProviderSearch_QualityRatingMessage"));

            // The OK button performs no action of its own, and pressing it dismisses the dialog.
            alert.SetPositiveButton(Localization.SharedLocalization.GetString("Common_OK"), (senderAlert, args) =>
            {
                doNothing();
            });

            // The negative slot carries the More Details action, which opens the document screen.
            alert.SetNegativeButton(Localization.SharedLocalization.GetString("Common_MoreDetails"), (senderAlert, args) =>
            {
                qualityRatingDetails();
            });

            Dialog dialog = alert.Create();
			dialog.SetCanceledOnTouchOutside(false);
            dialog.Show();
        }

        void doNothing()
        {
        }

        void qualityRatingDetails()
        {
            Intent myIntent = new Intent(this.context, typeof(BasicWebViewActivity));
            // The title is a fixed English string rather than a localized one, and the url points
            // at a PDF document.
            myIntent.PutExtra("title", "Quality Rating Details");
            myIntent.PutExtra("url", "http://www.memberplan.example/content/dam/plan/plandocuments/benefits/IA_Quality_Program_Overview.pdf");
            context.StartActivity(myIntent);
        }

    }
}
