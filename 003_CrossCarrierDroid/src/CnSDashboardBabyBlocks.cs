/*
 * Builds a dashboard card that inflates its layout, shows a localized title and adds the inflated
 * view as its only child. Tapping the card records an Adobe Mobile analytics action and then opens
 * an external web page with an ACTION_VIEW intent, so whichever app handles that link shows it.
 * GetTitle returns the same localized string used on the card.
 */
using System;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Com.Adobe.Mobile;
using Java.Lang;

namespace CrossCarrier.Droid
{
    public class CnSDashboardBabyBlocks : FrameLayout
    {
        /// <summary>
        /// Kept so the click handler can start the browser intent after construction.
        /// </summary>
        Context context;
        CardView cnsBabyBlocksCardView;
        TextView cnsBabyBlocksTextView;

        public CnSDashboardBabyBlocks(Android.Content.Context context) : base(context)
        {
            this.context = context;
            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            View view = inflater.Inflate(Resource.Layout.feed_cns_dashboard_babyblocks, null);

            cnsBabyBlocksCardView = view.FindViewById<CardView>(Resource.Id.cnsBabyBlocksCardView);
            cnsBabyBlocksTextView = view.FindViewById<TextView>(Resource.Id.cnsBabyBlocksTextView);
            cnsBabyBlocksTextView.Text = Localizations.Localization.SharedLocalization.GetString("Dashboard_BabyBlocks");
            cnsBabyBlocksCardView.Click += cnsBabyBlockView_Click;

            AddView(view);
        }

        void cnsBabyBlockView_Click(object sender, EventArgs e)
        {
            // The analytics call is made before the intent is started, so the tap is recorded even
            // if no app can open the link.
            Analytics.TrackAction("baby blocks click", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:my care:baby blocks", "dordedex:health4me:home", null));


            var uri = Android.Net.Uri.Parse("https://www.pregnancy-program.example/");
            var intent = new Intent(Intent.ActionView, uri);
            context.StartActivity(intent);
        }
        public string GetTitle()
        {
            return Localizations.Localization.SharedLocalization.GetString("Dashboard_BabyBlocks");
        }
    }
}
