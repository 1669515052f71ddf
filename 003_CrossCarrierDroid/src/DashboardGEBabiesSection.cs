/*
 * Builds the dashboard section holding two cards: one for a family program and one for a
 * specialty-drug center-of-excellence program. The constructor inflates the layout, fills both
 * labels from localization, and sets each card's visibility from a configuration switch. The
 * babies card opens an external web page, and the other card opens GECoEProgramActivity. Each
 * click records an analytics event before navigating.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using Android.Support.V7.Widget;
using Android.Net;
using CrossCarrier.Model.Configuration;

namespace CrossCarrier.Droid
{
    public class DashboardGEBabiesSection : FrameLayout
    {
        Context context;

        View parentView;
        CardView geBabiesCardView;
        CardView geCoEProgCardView;
        TextView geBabiesTextView;
        TextView geCoELabel;

        public DashboardGEBabiesSection(Context context) : base(context)
        {
            this.context = context;
            var _layoutInflator = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);

            parentView = _layoutInflator.Inflate(Resource.Layout.DashboardGEBabiesSection, null);

            geBabiesTextView = parentView.FindViewById<TextView>(Resource.Id.geBabiesTextView);
            geBabiesTextView.Text = Localization.SharedLocalization.GetString("Dashboard_GEBabies");
            geBabiesCardView = parentView.FindViewById<CardView>(Resource.Id.geBabiesCardView);
            // Only turned Visible when the babies setting is on; when it is off, the card keeps
            // the visibility given in the layout. The click handler is attached either way.
            if (CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.IsGEBabies())
            {
                geBabiesCardView.Visibility = ViewStates.Visible;
            }
            geBabiesCardView.Click += GeBabiesCardView_Click; ;

            geCoELabel = parentView.FindViewById<TextView>(Resource.Id.coeProgramLabel);
            geCoELabel.Text = Localization.SharedLocalization.GetString("GE_CenterofExcellence");

            geCoEProgCardView = parentView.FindViewById<CardView>(Resource.Id.coeProgramCardView);
            // The program card is hidden when the specialty-drug setting is on; otherwise it keeps
            // the layout's visibility.
            if (Configuration.SharedConfiguration.IsSpecialtyDrugCoEOn())
            {
                geCoEProgCardView.Visibility = ViewStates.Gone;
            }
            geCoEProgCardView.Click += GECoECardView_Click;

            AddView(parentView);
        }

        /// <summary>
        /// Records the screen state first, then hands the program address to whatever app handles a
        /// view intent, usually a browser.
        /// </summary>
        private void GeBabiesCardView_Click(object sender, EventArgs e)
        {
            // analytics tracking
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:home:ge babies",
                                                AdobeAnalyticsHelper.CreateAnalyticDictionary(true,
                                                                                              "dordedex:health4me:home:ge babies"));

            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("http://www.familyprogram.example"));
            context.StartActivity(intent);

        }

        /// <summary>
        /// Records an action event with its page and section names, then opens the program screen
        /// inside the app.
        /// </summary>
        private void GECoECardView_Click(object sender, System.EventArgs e)
        {
            Com.Adobe.Mobile.Analytics.TrackAction("GE Specialty Drug Center clicks",
                                               AdobeAnalyticsHelper.CreateActionAnalytics(true,
                                                                                          "health4me:accounts:ge specialty drug center",
                                                                                          "dordedex:health4me:home",
                                                                                          null));
            // GE CoE Program page
            var intent = new Intent(context, typeof(GECoEProgramActivity));
            context.StartActivity(intent);
        }

        /// <summary>
        /// Returns the same localized text used for the babies card label.
        /// </summary>
        public string GetTitle()
        {
            return Localization.SharedLocalization.GetString("Dashboard_GEBabies");
        }
    }
}
