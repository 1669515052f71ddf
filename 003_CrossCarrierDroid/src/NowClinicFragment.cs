/*
 * Shows the clinic screen inside VirtualVisitsActivity. The view holds one brand-colored button
 * that opens the clinic's member app when it is installed, or its store listing through a chooser
 * when it is not. The fragment reports a page-view state on each resume. It also joins the options
 * menu so that the Home item goes through the activity's back handling.
 */
using System;

using Android.App;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Views;

using Fragment = Android.App.Fragment;
using OldToolbar = Android.Support.V7.Widget.Toolbar;
using Toolbar = Android.Widget.Toolbar;
using Android.Widget;
using Android.Views.InputMethods;
using Android.Content;
using CrossCarrier.Services;
using System.Net.Http;
using Android.Net;

namespace CrossCarrier.Droid
{
    public class NowClinicFragment : Android.App.Fragment
    {
        VirtualVisitsActivity _activity;
        Button _visitNowClinicBtn;
        TextView _nowClinictxt;
        TextView _virtualVisitContent5, _ofcourseText, _checkbeforeText, _virtualVisitContent5A, _virtualVisitContent6, _virtualVisitContent7, _virtualVisitContent7A, _frequentQuestions,_Rtext;
        View view;
        RelativeLayout _nowClinicLayout;
        public override void OnCreate(Bundle savedInstanceState)
{
    // This flag must be set for OnOptionsItemSelected below to receive menu and Home selections.
    SetHasOptionsMenu(true);
    base.OnCreate(savedInstanceState);
}
public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
            view = inflater.Inflate(Resource.Layout.NowClinicLayout, container, false);
            _activity = (VirtualVisitsActivity)base.Activity;
            _visitNowClinicBtn = (Button)view.FindViewById(Resource.Id.visitNowClinicBtn);
            // Sets a flat brand color instead of the selector the other fragments use, so this
            // button shows no distinct pressed or disabled look.
            _visitNowClinicBtn.SetBackgroundColor (BrandManager.GetPrimaryColor());
            _visitNowClinicBtn.Visibility = ViewStates.Visible;
            _visitNowClinicBtn.Click += ShareToBrowser;
            return view;
}
        public override void OnResume()
        {
            base.OnResume();
            Com.Adobe.Mobile.Analytics.TrackState ("dordedex:health4me:search:virtual visits:nowclinic", AdobeAnalyticsHelper.CreateAnalyticDictionary (true, "dordedex:health4me:search:virtual visits:nowclinic"));
            
        }
        void ShareToBrowser(object sender, EventArgs e) {
            
            // Returns null when the package is not installed, which sends the user to the store
            // fallback below.
            var launchIntent = Context.PackageManager.GetLaunchIntentForPackage("com.americanwell.android.member.synevan");
            if (launchIntent!=null)
            {
                StartActivity(launchIntent);
            }
            else{
                var uri = Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=com.americanwell.android.member.synevan&hl=en");
                var intent = new Intent(Intent.ActionView);
                intent.SetData(uri);
                var chooserIntent = Intent.CreateChooser(intent,"Open with");
                StartActivity(chooserIntent);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case global::Android.Resource.Id.Home:
                    // Delegates to the activity's back handling, which finishes the activity when
                    // this fragment is the only back-stack entry.
                    _activity.OnBackPressed();
                    break;

            }
            return base.OnOptionsItemSelected(item);
        }
    }

}
