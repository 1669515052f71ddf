/*
 * A dashboard tile that inflates its own layout, labels itself with the localized
 * "Dashboard_MomsOnTheMove" text and opens MomsOnTheMoveOrdersActivity when tapped. All setup
 * happens in the constructor, and the click handler uses the context stored there.
 */
using System;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace CrossCarrier.Droid
{
    public class DashBoardMomsOnTheMove : FrameLayout
    {
        View parentView;

        Context context;
        private TextView dashboard_moms_txt;
        private XamSvg.SvgBitmapDrawable imgSvg;
        RelativeLayout viewMomsButton;
        #region Constructors

        public DashBoardMomsOnTheMove(Context context) : base(context)
        {
            LayoutInflater inflator = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            this.context = context;
            // The layout is inflated with no parent, so it joins this FrameLayout only through
            // AddView at the end of the constructor; without that call the tile would show
            // nothing.
            this.parentView = inflator.Inflate(Resource.Layout.ViewDashboardMomsOnTheMove, null);
            viewMomsButton = parentView.FindViewById<RelativeLayout>(Resource.Id.viewMomsButton);
            dashboard_moms_txt = parentView.FindViewById<TextView>(Resource.Id.dashboard_moms_txt);
            dashboard_moms_txt.Text = Localizations.Localization.SharedLocalization.GetString("Dashboard_MomsOnTheMove");
            imgSvg = XamSvg.SvgFactory.GetDrawable(context.Resources, Resource.Drawable.emythsvg, 0, 0, null, true);
            // DrawableUtils builds the button background from white and light-gray colors, which
            // are passed in the order the helper expects.
            viewMomsButton.Background = DrawableUtils.GenerateSelectorDrawableFromColors(Android.Graphics.Color.White, Android.Graphics.Color.LightGray, Android.Graphics.Color.White, Android.Graphics.Color.LightGray, 0);
            viewMomsButton.Enabled = true;
            viewMomsButton.Click += ViewMomsButton_Click;
            AddView(parentView);
        }


        #endregion
        private void ViewMomsButton_Click(object sender, EventArgs e)
        {
            // The context saved in the constructor is used to launch the orders screen, with no
            // extras attached.
            Intent intent = new Intent(context, typeof(MomsOnTheMoveOrdersActivity));
            context.StartActivity(intent);
        }
    }
}
