using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
    // The C&S dashboard's health and wellness card (DASH-1153): opens the C&S health risk assessment of the
    // member's environment (EnvManager) in the browser; laid out as the handbook card.
    public class CnsDashboardHealthAndWellness : FrameLayout
    {
        public CnsDashboardHealthAndWellness(Context context) : base(context)
        {
            var parentView = LayoutInflater.From(context).Inflate(Resource.Layout.DashboardHandbookSection, null);
            var button = (RelativeLayout)parentView.FindViewById(Resource.Id.dashboardHandbookSection_viewHandbooksButton);
            ((TextView)parentView.FindViewById(Resource.Id.dashboardHandbookSection_handbookTextView)).Text = GetTitle();
            button.Background = DrawableUtils.GenerateSelectorDrawableFromColors((int)Color.White, (int)Color.LightGray, (int)Color.White, (int)Color.LightGray, 0);
            button.Click += (sender, e) => context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(EnvManager.Instance.CandSHealthRiskAssessmentUrl())));
            AddView(parentView);
        }

        public string GetTitle()
        {
            return Localization.SharedLocalization.GetString("Dashboard_HealthAndWellness");
        }
    }
}
