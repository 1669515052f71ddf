/*
 * Dashboard card section that inflates a layout with two cards and hosts it inside this
 * FrameLayout. Each card's visibility depends on a configuration switch. The first card logs an
 * analytics page state and opens or updates another app through AndroidCommonUtils. The second
 * card logs an analytics action and starts GECoEProgramActivity.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model.Configuration;
using static Android.Views.View;
using static CrossCarrier.Localizations.Localization;


namespace CrossCarrier.Droid
{
    public class DashboardGEBabiesAppSection : FrameLayout
    {
        private Context context;
        private View parentView;
        private Activity mActivity;
        private Android.Support.V7.Widget.CardView geBabiesCardView;
        private Android.Support.V7.Widget.CardView geCoEProgCardView;
        private TextView geBabiesTextView;
        private TextView geCoELabel;
        public DashboardGEBabiesAppSection(Context context, Activity activity) : base(context)
        {
            this.context = context;
            this.mActivity = activity;

            var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);

            // The layout is inflated with no parent and attached at the end of the constructor
            // through AddView.
            parentView = inflater.Inflate(Resource.Layout.fragment_dashboard_gebabies_app, null);

            geBabiesTextView = parentView.FindViewById<TextView>(Resource.Id.geBabiesTextView);
            geBabiesTextView.Text = SharedLocalization.GetString("Dashboard_GEBabies");

            geCoELabel = parentView.FindViewById<TextView>(Resource.Id.geCoELabel);
            geCoELabel.Text = SharedLocalization.GetString("GE_CenterofExcellence");

            geBabiesCardView = parentView.FindViewById<Android.Support.V7.Widget.CardView>(Resource.Id.card_view1);
            // The card is only ever made visible here; when the switch is off, it keeps the
            // visibility set in the layout.
            if (Configuration.SharedConfiguration.IsGEBabiesApp())
            {
                geBabiesCardView.Visibility = ViewStates.Visible;
            }
            // The handler is attached whether or not the card is shown, so a hidden card only
            // stops being clickable by staying hidden.
            geBabiesCardView.Click += GeBabiesCardView_Click;

            geCoEProgCardView = parentView.FindViewById<Android.Support.V7.Widget.CardView>(Resource.Id.card_view2);
            // The card is hidden when IsSpecialtyDrugCoEOn returns true; otherwise its layout
            // visibility is kept.
            if (Configuration.SharedConfiguration.IsSpecialtyDrugCoEOn())
            {
                geCoEProgCardView.Visibility = ViewStates.Gone;
            }
            geCoEProgCardView.Click += GECoECardView_Click;
            this.AddView(parentView);
        }

        void GeBabiesCardView_Click(object sender, EventArgs e)
        {
            var omnitureActionName = "dordedex:health4me:home:ge babies"; 
            // TrackState records a page view named by the action string, unlike the TrackAction
            // call in the other handler.
            Com.Adobe.Mobile.Analytics.TrackState(omnitureActionName, AdobeAnalyticsHelper.CreateAnalyticDictionary(true, omnitureActionName));

            // mActivity, the activity passed to the constructor, is handed over as the host for
            // opening the app.
            AndroidCommonUtils.OpenUpdateApp("gematernityapp", mActivity);
        }
        void GECoECardView_Click(object sender, EventArgs e)
        {
            string omnitureParam = null;
            var omnitureActionName = "GE Specialty Drug Center clicks";
            var omnitureParam2 = string.Format("health4me:accounts:ge specialty drug center");
            // The third analytics argument is the home page name, and the last argument is null.
            Com.Adobe.Mobile.Analytics.TrackAction(omnitureActionName, AdobeAnalyticsHelper.CreateActionAnalytics(true, omnitureParam2, "dordedex:health4me:home", omnitureParam));

            // The activity is started from the constructor's context rather than from mActivity.
            Intent intent = new Intent(context, typeof(GECoEProgramActivity));
            context.StartActivity(intent);

        }

        /// <summary>
        /// Returns the same localized string that is shown on the first card's label.
        /// </summary>
        public string GetTitle()
        {
            return Localization.SharedLocalization.GetString("Dashboard_GEBabies");
        }
    }
}
