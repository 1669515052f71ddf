/*
 * A reusable FrameLayout that shows a card labelled with the localized vision member information
 * text and an SVG arrow. Tapping the card starts VisionInfoActivity from the context the view was
 * built with.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using static CrossCarrier.Localizations.Localization;
using CrossCarrier.Model;
using XamSvg;
using Newtonsoft.Json;
using Android.Support.V4.App;
using Newtonsoft.Json.Linq;

namespace CrossCarrier.Droid
{
    public class VisionMemberInformationSection : FrameLayout
    {
        /// <summary>
        /// Kept so the click handler can start VisionInfoActivity.
        /// </summary>
        private Context context;
        private View parentView;
        private CardView visionInfoCardView;
        private TextView visionInfoTextView;
        private ImageView arrowimage;
        private SvgBitmapDrawable imgSvg;
       
        public VisionMemberInformationSection(Context context) : base(context)
        {
            this.context = context;
            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            // Inflating with a null root means the layout root's own layout parameters are not
            // applied; AddView later attaches it with FrameLayout defaults.
            parentView = inflater.Inflate(CrossCarrier.Droid.Resource.Layout.vision_info_section, null);
            visionInfoTextView = parentView.FindViewById<TextView>(Resource.Id.visionMemberInfoTextView);
            arrowimage = parentView.FindViewById<ImageView>(Resource.Id.arrowimage);
            
            visionInfoTextView.Text = SharedLocalization.GetString("Coverages_VisionMemberInformation");
            visionInfoCardView = parentView.FindViewById<CardView>(Resource.Id.visionMemberInfoCardView);
            // The arrow icon is rendered from an SVG resource and set as the image view's
            // background.
            imgSvg = SvgFactory.GetDrawable(context.Resources, Resource.Drawable.arrow, 0, 0, null, true, XamSvg.Shared.Cross.SvgFillMode.Neither);
            arrowimage.Background = imgSvg;
            visionInfoCardView.Click += VisionInfoCardView_Click;
            this.AddView(parentView);
        }

        private void VisionInfoCardView_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(context, typeof(VisionInfoActivity));
            context.StartActivity(intent);
        }
    }
}
