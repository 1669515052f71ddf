/*
 * Shows a vision member-information screen with a title, a tappable web link, a "-or-" line and a
 * contact button. OnCreateView inflates the layout, sets the host's toolbar title when the host is
 * a BaseActivityActionBarActivity, looks up the views, then calls setupUI to fill in text, colours
 * and the click handler. Pressing the button asks the hosting VisionInfoActivity to show a
 * ContactFragment, and every resume reports a page view to analytics.
 */
using System;
using Android.Support.V4.App;
using Com.Adobe.Mobile;
using Android.Views;
using Android.OS;
using Android.App;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;

namespace CrossCarrier.Droid
{
    public class VisionInfoFragment : Android.Support.V4.App.Fragment, BackStackChangedListener
    {
        private Android.App.AlertDialog dialog;

        private FontTextView visionInfoTitle;
        private FontTextView visionInfoTextLine1;
        private FontTextView visionInfoTextLine2;
        /// <summary>
        /// Kept so the click handler can reach the host activity after the view is built.
        /// </summary>
        private VisionInfoActivity _activity;

        private ImageTextButton contactUSButton;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override Android.Views.View OnCreateView(
           Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.visionInfoActivity, container, false);
            if (Activity is BaseActivityActionBarActivity)
                {
                    ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localizations.Localization.SharedLocalization.GetString("Coverages_Vision_MemberInfo"));
                }
            _activity = (VisionInfoActivity)Activity;
            
            visionInfoTitle = view.FindViewById<FontTextView>(Resource.Id.visionInfoTitle);
            visionInfoTextLine1 = view.FindViewById<FontTextView>(Resource.Id.visionInfoTextline1);
            visionInfoTextLine2 = view.FindViewById<FontTextView>(Resource.Id.visionInfoTextline2);

            contactUSButton = view.FindViewById<ImageTextButton>(Resource.Id.visionInfoContactUsButton);
            contactUSButton.BuildButtonUi(Localizations.Localization.SharedLocalization.GetString("Coverages_Vision_ContactUs"), Resource.Drawable.right_arrow_white_icon, Color.ParseColor("#005dac"), Color.ParseColor("#005dac"), Color.White);
            // Runs only after the FindViewById lookups above, because setupUI reads the view
            // fields and the button that they set.
            setupUI();
            return view;
        }
       void setupUI()
        {
            visionInfoTitle.Text = Localizations.Localization.SharedLocalization.GetString("Coverages_Vision_MemberInfo");
            // Html.FromHtml turns the markup into styled text, so the anchor shows as a link
            // instead of raw tags.
            visionInfoTextLine1.TextFormatted = Html.FromHtml("For information on your Vision Coverage, Benefits or Claims,<br>Please visit </br> <a href=\"http://www.visionportal.example\">www.visionportal.example</a> ");
            // Without this movement method the link is drawn but does nothing when tapped.
            visionInfoTextLine1.MovementMethod = LinkMovementMethod.Instance;
            visionInfoTextLine2.Text = "-or-";
            visionInfoTitle.SetTypeface(null, TypefaceStyle.Bold);
            // A new view is inflated on each OnCreateView, so this handler is attached to that
            // view's new button each time.
            contactUSButton.Click+= ContactUSButton_Click;
            SetTextColors();
        }
        public override void OnResume()
        {
            base.OnResume();
            // Runs on every resume, so coming back to this screen sends another page view.
            Analytics.TrackState("dordedex:health4me:dashboard:vision member info", AdobeAnalyticsHelper.TrackStateWithSiteSectionOnly(true, "dordedex:health4me:dashboard:vision member info", "dashboard"));
        }
        private void SetTextColors()
        {

            // The title follows the brand colour, while both body lines use a fixed grey.
            Color primaryFontColor = BrandManager.GetFontColor();
            Color secondaryFontColor = Color.ParseColor("#4d4d4d");
            
            visionInfoTitle.SetTextColor(primaryFontColor);
            visionInfoTextLine1.SetTextColor(secondaryFontColor);
            visionInfoTextLine2.SetTextColor(secondaryFontColor);
        }
        public void ContactUSButton_Click(object sender, EventArgs e)
        {
            // The tag names the ContactFragment in the host's fragment swap.
            _activity.ReplaceFragment(new ContactFragment(), "ContactFragment");
        }
        public override void OnDestroy()
        {
            base.OnDestroy();
        }


        public void BackKeyListener(Boolean flag)
        {

        }
    }
}
