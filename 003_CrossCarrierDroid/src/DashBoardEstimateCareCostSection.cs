/*
 * Builds a dashboard card by inflating a layout, labelling it with localized text and adding it as
 * the only child of this LinearLayout. Tapping the card's action area opens TermsofUseActivity,
 * passing a web address (the environment base URL plus a fixed SSO path) and a page title as
 * intent extras.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.App;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
    public class DashBoardEstimateCareCostSection : LinearLayout
    {
        View parentView;
        private Context context;
        LinearLayout callUsLayout;
        LinearLayout destinationIntelligenceLayout;
        AlertDialog dialog;
        LinearLayout emergencyLayout;
        TextView contact_us_textview;


        public DashBoardEstimateCareCostSection(Context context) : base(context)
        {
            var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            this.context = context;

            // With a null root the inflated view gets no parent here, so its layout parameters are
            // resolved only when AddView attaches it below.
            parentView = inflater.Inflate(Resource.Layout.dashboard_estimate_care_cost_layout, null);

            //static content
            contact_us_textview = parentView.FindViewById<TextView>(Resource.Id.contact_us_textview);
            contact_us_textview.Text = Localization.SharedLocalization.GetString("Dashboard_EstimateCareCost");
            callUsLayout = (LinearLayout)parentView.FindViewById(Resource.Id.action_layout);

            callUsLayout.Click += callUsLayout_Click;


            this.AddView(parentView);
        }

        /// <summary>
        /// Starts the activity from the Context passed to the constructor.
        /// </summary>
        void callUsLayout_Click(object sender, EventArgs e)
        {
            var TermsIntent = new Intent(context, typeof(TermsofUseActivity));
            TermsIntent.PutExtra("GlobalMeWebViewURL", (EnvManager.Instance.HCCEUrl() +  "/ctmobile/secure/m.sso"));
            TermsIntent.PutExtra("WebViewTitle","Estimate Care Cost");

            context.StartActivity(TermsIntent);
        }
    }
}
