/*
 * Adds a claims reimbursement card to the dashboard. The constructor inflates the card layout,
 * sets its localized caption, wires the tap handler and adds the layout as this FrameLayout's
 * child. Tapping the card starts ClaimsReimbursementActivity. GetTitle returns the same localized
 * caption for callers that need the section's name.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Support.Constraints;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CrossCarrier.Services;

namespace CrossCarrier.Droid
{
    public class GlobalDashBoardClaimsReimbursementSection : FrameLayout
    {
        Context context;
        private View parentView;
        private CardView globalDashBoardClaimsReimbursementCardView;
        private TextView globalDashBoardClaimsReimbursementTextView;

        public GlobalDashBoardClaimsReimbursementSection(Context context) : base(context)
        {
            this.context = context;
            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);

            this.context = context;

            // The layout is inflated with no parent, so the layout_ attributes on its XML root are
            // ignored and AddView attaches it with FrameLayout defaults.
            parentView = inflater.Inflate(Resource.Layout.GlobalDashBoardClaimsReimbursementSection, null);

            globalDashBoardClaimsReimbursementTextView = (TextView)parentView.FindViewById(Resource.Id.globalDashBoardClaimsReimbursementTextView);
            globalDashBoardClaimsReimbursementTextView.Text = Localizations.Localization.SharedLocalization.GetString("Dashboard_GlobalViewReimbursementReceived");

            globalDashBoardClaimsReimbursementCardView = (CardView)parentView.FindViewById(Resource.Id.globalDashBoardClaimsReimbursementCardView);
            globalDashBoardClaimsReimbursementCardView.Click += GlobalDashBoardClaimsReimbursementCardView_Click;
            AddView(parentView);
        }

        private void GlobalDashBoardClaimsReimbursementCardView_Click(object sender, EventArgs e)
        {
            Intent intent;

            // Launches the activity through the context captured in the constructor;
            // ClaimsReimbursementActivity then loads the reimbursement list fragment.
            intent = new Intent(context, typeof(ClaimsReimbursementActivity));
            context.StartActivity(intent);
        }

        /// <summary>
        /// Reads the same localization key as the card's caption, so the title and the visible text
        /// always match.
        /// </summary>
        public String GetTitle()
        {

            return Localizations.Localization.SharedLocalization.GetString("Dashboard_GlobalViewReimbursementReceived");
        }
    }
}
