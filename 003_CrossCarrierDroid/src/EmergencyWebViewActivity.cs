/*
 * Hosts a web page inside an EmergencyWebviewFragment, taking the URL and title from the launching
 * intent's extras. If no URL is given, the activity finishes without showing anything. Permission
 * results and activity results are forwarded to the fragment, which is found by the tag it was
 * added under. The back button steps through web history through mWebview and closes the activity
 * once there is no earlier page or while mWebview is null.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using Android.Support.V4.App;
using Android.Webkit;
using Android.Content.PM;
using Android.Graphics.Drawables;

namespace CrossCarrier.Droid
{
    [Activity(Label = "EmergencyWebViewActivity")]
    public class EmergencyWebViewActivity : BaseActivityActionBarActivity
    {
        public WebView mWebview { get; set; }
        public bool updateDataWithNewLocation { get; set; }
        public bool getNewData { get; set; }
        
        private String mUrl;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ColorDrawable _colorDrawable = new ColorDrawable();
            // Get the Color from hexadecimal string
            var color = Android.Graphics.Color.ParseColor("#2c61d8");
            _colorDrawable.Color = color;

            // colorBarUnderActionBarview comes from the base activity and is hidden on this
            // screen.
            colorBarUnderActionBarview.Visibility = ViewStates.Gone;
            // from XamSvg Library
            var menuItemSpokeSvg = XamSvg.SvgFactory.GetDrawable(this.Resources, Resource.Drawable.svgclose, 60, 60, null, true);
            menuItemSpokeSvg.SetColorFilter(Android.Graphics.Color.White, Android.Graphics.PorterDuff.Mode.SrcAtop);
            menuItemSpokeSvg.ForcedSize = new System.Drawing.Size(60, 60);
            this.SupportActionBar.SetHomeAsUpIndicator(menuItemSpokeSvg);

            this.mUrl = this.Intent.GetStringExtra("GlobalMeWebViewURL");
            string title = this.Intent.GetStringExtra("WebViewTitle");
            // A null or empty URL, including a missing extra, skips the fragment and finishes the
            // activity.
            if (this.mUrl != null && this.mUrl.Length > 0)
            {
                var obj = new EmergencyWebviewFragment(this);
                obj.mWebViewUrl = this.mUrl;
                obj.mTitle = title;

                // This tag has to match the one looked up in OnRequestPermissionsResult and
                // OnActivityResult.
                ReplaceFragment(obj, "EmergencyWebviewFragment");
            }
            else
            {
                this.Finish();
            }
        }

        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment, string tag)
        {
            Android.Support.V4.App.FragmentTransaction transaction = this.SupportFragmentManager.BeginTransaction();
            // Replace removes whatever fragment is currently in BaseContentArea before adding this
            // one.
            transaction.Replace(Resource.Id.BaseContentArea, fragment, tag);
            transaction.Commit();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            this.mUrl = null;
        }
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            SupportFragmentManager.FindFragmentByTag("EmergencyWebviewFragment").OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // The result code is cast to int because the fragment's OnActivityResult takes an int
            // rather than a Result.
            SupportFragmentManager.FindFragmentByTag("EmergencyWebviewFragment").OnActivityResult(requestCode, (int)resultCode, data);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The menu item with this id closes the activity, and base handling still runs
            // afterwards.
            if (item.ItemId == 16908332)
            {
                this.Finish();
            }
            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
            // Each back press moves one page back in the web view's history until none is left.
            if (mWebview != null && mWebview.CanGoBack())
            {
                mWebview.GoBack();
            }
            else
            {
                this.Finish();
            }
        }
    }
}
