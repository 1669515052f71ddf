using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
    // The C&S dashboard card that opens the member's Evidence of Coverage (CSHandbookActivity), laid out as the
    // handbook card.
    public class CnsDashboardEvidenceOfCoverageSection : FrameLayout
    {
        readonly Context context;

        public CnsDashboardEvidenceOfCoverageSection(Context context) : base(context)
        {
            this.context = context;
            var parentView = LayoutInflater.From(context).Inflate(Resource.Layout.DashboardHandbookSection, null);
            var button = (RelativeLayout)parentView.FindViewById(Resource.Id.dashboardHandbookSection_viewHandbooksButton);
            ((TextView)parentView.FindViewById(Resource.Id.dashboardHandbookSection_handbookTextView)).Text = GetTitle();
            button.Background = DrawableUtils.GenerateSelectorDrawableFromColors((int)Color.White, (int)Color.LightGray, (int)Color.White, (int)Color.LightGray, 0);
            button.Click += (sender, e) => context.StartActivity(new Intent(context, typeof(CSHandbookActivity)));
            AddView(parentView);
        }

        public string GetTitle()
        {
            return Localization.SharedLocalization.GetString("Dashboard_EvidenceOfCoverage");
        }
    }
}
