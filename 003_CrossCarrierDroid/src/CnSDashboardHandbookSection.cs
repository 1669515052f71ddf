/*
 * Builds the dashboard's member-handbook card. The constructor inflates the section layout, sets
 * the localized label, draws an SVG arrow, and gives the button a press-state background. A tap
 * then opens CSHandbookActivity through the context the section was built with.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using XamSvg;
using Android.Graphics;

namespace CrossCarrier.Droid
{
    public class CnSDashboardHandbookSection : FrameLayout
    {
        View parentView;
        Context context;
        TextView handbooksTextView;
        SvgBitmapDrawable imgSvg;
        RelativeLayout viewHandbooksButton;
        ImageView dashboardHandbooksArrowImageView;

        public CnSDashboardHandbookSection(Context context): base(context)
        {
            var _layoutInflator = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            this.context = context;

            // The layout is inflated with no parent and attached to this frame only at the end
            // with AddView, so all lookups below search the detached view.
            parentView = _layoutInflator.Inflate(Resource.Layout.DashboardHandbookSection, null);

            viewHandbooksButton = (RelativeLayout)parentView.FindViewById(Resource.Id.dashboardHandbookSection_viewHandbooksButton);
            dashboardHandbooksArrowImageView = (ImageView)parentView.FindViewById(Resource.Id.dashboardHandbookSection_handbooks_arrow_image_view);

            handbooksTextView = (TextView)parentView.FindViewById(Resource.Id.dashboardHandbookSection_handbookTextView);
            handbooksTextView.Text = Localization.SharedLocalization.GetString("Dashboard_MemberHandbook");

            imgSvg = SvgFactory.GetDrawable(context.Resources, Resource.Raw.right_arrow, 0, 0, null, true, XamSvg.Shared.Cross.SvgFillMode.Fill);

            // The selector shows white normally and light gray in its pressed or highlighted
            // states, so a tap gives visible feedback.
            viewHandbooksButton.Background = DrawableUtils.GenerateSelectorDrawableFromColors((int)(Color.White),
                                                                                                (int)(Color.LightGray),
                                                                                                (int)(Color.White),
                                                                                                (int)(Color.LightGray),
                                                                                                (int)(0));
            viewHandbooksButton.Enabled = true;

            // The arrow is set as the image view's background, so it is scaled to the view's
            // bounds.
            dashboardHandbooksArrowImageView.Background = imgSvg;

            viewHandbooksButton.Click += ViewHandbooksButton_Click;

            AddView(parentView);
        }

        /// <summary>
        /// Starts the handbook screen from the context stored at construction; the section carries
        /// no state into it.
        /// </summary>
        private void ViewHandbooksButton_Click(object sender, System.EventArgs e)
        {
            var intent = new Intent(context, typeof(CSHandbookActivity));
            context.StartActivity(intent);
        }

        /// <summary>
        /// Returns the same localized string as the card's label, so a caller's title matches what
        /// the card shows.
        /// </summary>
        public string GetTitle()
        {
            return Localization.SharedLocalization.GetString("Dashboard_MemberHandbook");
        }

    }
}
