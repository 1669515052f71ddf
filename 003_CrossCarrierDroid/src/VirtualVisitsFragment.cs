/*
 * Shows the virtual visits information screen inside VirtualVisitsActivity. OnCreateView inflates
 * the layout, bolds several question and heading texts, sets SVG backgrounds on two provider
 * buttons and picks the red X icons by platform level. Each provider button asks the hosting
 * activity to replace this fragment with that provider's landing fragment. The home menu item is
 * forwarded to the activity's back handling, and each resume records an analytics page state.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using Android.Net;
using CrossCarrier.Model.Configuration;

namespace CrossCarrier.Droid
{
    public class VirtualVisitsFragment : Fragment
    {
        /// <summary>
        /// Taken from the host by a cast in OnCreateView, and a host that is not a
        /// VirtualVisitsActivity makes the cast throw.
        /// </summary>
        VirtualVisitsActivity _activity;
        Button _visitNowClinicBtn;
        TextView _nowClinictxt, _virtualVisitContent5, _ofcourseText, _checkbeforeText, _virtualVisitContent5A, _virtualVisitContent6, _virtualVisitContent7, _virtualVisitContent7A, _ifYouAreText,
        _frequentQuestions, _Rtext, _nowclinicClickHere, Qwhat_virtual, QHow_much;
        View view;
        LinearLayout _correctVistiLayout, _nowClinicWhiteBorder;
        RelativeLayout _nowClinicLayout;
        FrameLayout rightButtonLayout;
        Button _doctonOnDemandBtn, _amwellBtn;
        ImageView redx1, redx2, redx3, redx4;

        public override void OnCreate(Bundle savedInstanceState)
        {
            // Opting into the options menu is what lets OnOptionsItemSelected below receive the
            // home item.
            SetHasOptionsMenu(true);
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            view = inflater.Inflate(Resource.Layout.fragment_virtual_visit, container, false);
            _activity = (VirtualVisitsActivity)Activity;
            // Must follow the inflate because IntializeRedX and initQAElements look up their views
            // through the view field.
            IntializeRedX();
            _correctVistiLayout = (LinearLayout)view.FindViewById(Resource.Id.layout_rightvisit);
            _ifYouAreText = (TextView)view.FindViewById(Resource.Id.txt_ifyouare);
            _ifYouAreText.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
            _frequentQuestions = (TextView)view.FindViewById(Resource.Id.txt_freuqnetquesntion9);
            _frequentQuestions.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);

            Qwhat_virtual = (TextView)view.FindViewById(Resource.Id.txt_Qwhat_virtual);
            Qwhat_virtual.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
            QHow_much = (TextView)view.FindViewById(Resource.Id.txt_Ques_howmuch);
            QHow_much.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);

            var groupNumber = Configuration.SharedConfiguration.User.GroupNumber;




            _doctonOnDemandBtn = (Button)view.FindViewById(Resource.Id.btn_DoctorOnDemand);
            _amwellBtn = (Button)view.FindViewById(Resource.Id.btn_Amwell);
            // Both buttons draw their SVG as a background, and their click handlers depend on
            // _activity having been set above.
            _amwellBtn.Background = XamSvg.SvgFactory.GetDrawable(Activity.Resources, XamSvg.Resource.Raw.virtual_care_small);
            _amwellBtn.Click += LaunchAmwellPage;

            _doctonOnDemandBtn.Background = XamSvg.SvgFactory.GetDrawable(Activity.Resources, XamSvg.Resource.Raw.virtual_care_doctor_on_demand);
            _doctonOnDemandBtn.Click += LaunchDoctorOnDemandPage;
            initQAElements();

            _activity = (VirtualVisitsActivity)this.Activity;
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
             // Runs on every resume, so each return to this screen records the same state again.
             Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:search:virtual visits", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:search:virtual visits"));
        }
        private void LaunchDoctorOnDemandPage(object sender, EventArgs e)
        {
            DoctorOnDemandFragement doctorOnDemandFragment = new DoctorOnDemandFragement();
            // Relies on VirtualVisitsActivity.ReplaceFragment for container and back-stack
            // handling.
            _activity.ReplaceFragment(doctorOnDemandFragment);
        }

        private void LaunchAmwellPage(object sender, EventArgs e)
        {
            AmwellLandingPageFragment amwellLandingFragment = new AmwellLandingPageFragment();
            _activity.ReplaceFragment(amwellLandingFragment);
        }

        /// <summary>
        /// Opens a store listing through a system chooser titled Open with, letting the user pick
        /// the app that views the link.
        /// </summary>
        void ShareToBrowser(object sender, EventArgs e)
        {
            var uri = Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=com.americanwell.android.member.synevan&hl=en");

            var intent = new Intent(Intent.ActionView);
            intent.SetData(uri);
            var chooserIntent = Intent.CreateChooser(intent, "Open with");
            StartActivity(chooserIntent);
        }

        private void IntializeRedX()
        {
            // A single drawable instance is shared by all four icons, so the red tint set on it
            // applies to every one of them.
            var redXSvgBitmapDrawable = XamSvg.SvgFactory.GetDrawable(Activity.Resources, XamSvg.Resource.Raw.close_x, 0, 0, null, true, XamSvg.Shared.Cross.SvgFillMode.SCALE_TO_FIT);
            redx1 = (ImageView)view.FindViewById(Resource.Id.redXIcon1);
            redx2 = (ImageView)view.FindViewById(Resource.Id.redXIcon2);
            redx3 = (ImageView)view.FindViewById(Resource.Id.redXIcon3);
            redx4 = (ImageView)view.FindViewById(Resource.Id.redXIcon4);

            // Sdk is the platform level as a string. Level 19 or lower, for example "19", uses the
            // tinted SVG as a background, while 20 and up use the red_x drawable resource as the
            // image.
            if (Convert.ToInt32(Build.VERSION.Sdk) <= 19)
            {
                redXSvgBitmapDrawable.SetColorFilter(Color.Red, PorterDuff.Mode.SrcAtop);
                redx1.Background = redXSvgBitmapDrawable;
                redx2.Background = redXSvgBitmapDrawable;
                redx3.Background = redXSvgBitmapDrawable;
                redx4.Background = redXSvgBitmapDrawable;
            }
            else
            {
                redx1.SetImageResource(Resource.Drawable.red_x);
                redx2.SetImageResource(Resource.Drawable.red_x);
                redx3.SetImageResource(Resource.Drawable.red_x);
                redx4.SetImageResource(Resource.Drawable.red_x);
            }
        }

        /// <summary>
        /// Public, yet it reads the inflated view field, so it works only after OnCreateView has
        /// assigned it.
        /// </summary>
        public void initQAElements()
        {
            ((TextView)view.FindViewById(Resource.Id.txt_three_dot_three_a)).SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);

        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case global::Android.Resource.Id.Home:
                    // Home is forwarded to the activity's back handling, and the base result is
                    // still returned.
                    _activity.OnBackPressed();
                    break;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
