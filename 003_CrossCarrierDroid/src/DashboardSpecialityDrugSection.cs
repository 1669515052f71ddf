/*
 * Dashboard card that opens a specialty drug program screen. The constructor inflates the layout,
 * sets the label from the shared localization, and makes the card visible and clickable. A click
 * records an analytics action, then starts GECoEProgramActivity from the stored context. GetTitle
 * reads the same localization key as the label, so both show the same text.
 */
using System;

using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

using CrossCarrier.Localizations;
using CrossCarrier.Services;
using CrossCarrier.Model;

namespace CrossCarrier.Droid
{
    public class DashboardSpecialityDrugSection : FrameLayout
    {
        Context context = null;

        View parentView;

        CardView geCoEProgCardView;
        TextView geCoELabel;

        public DashboardSpecialityDrugSection(Context context) : base(context)
        {
            this.context = context;

            LayoutInflater inflater = (LayoutInflater)context.GetSystemService("layout_inflater");
            parentView = inflater.Inflate(Resource.Layout.fragment_specialtydrug, null);

            geCoELabel = parentView.FindViewById<TextView>(Resource.Id.geProgLabel);
            geCoELabel.Text = Localization.SharedLocalization.GetString("GE_CenterofExcellence");

            geCoEProgCardView = parentView.FindViewById<CardView>(Resource.Id.geSDProgCardView);
            // Made visible in code, whatever the layout file sets.
            geCoEProgCardView.Visibility = ViewStates.Visible;
            geCoEProgCardView.Click += GECoECardView_Click;

            this.AddView(parentView);
        }
        void GECoECardView_Click(object sender, EventArgs e)
        {
            // The analytics call runs before the activity starts, so the click is recorded first.
            Com.Adobe.Mobile.Analytics.TrackAction("Contoso Specialty Drug Center clicks", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:accounts:contoso specialty drug center", "dordedex:health4me:home"));
            Intent intent = new Intent(context, typeof(GECoEProgramActivity));
            context.StartActivity(intent);
        }

		/// <summary>
		/// Uses the same key as the label in the constructor.
		/// </summary>
		public string GetTitle()
		{
			return Localization.SharedLocalization.GetString("GE_CenterofExcellence");
		}
    }
}
