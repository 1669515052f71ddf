/*
 * Hosts a destination-intelligence web page in a single fragment. OnCreate reads the page URL and
 * title from the launching intent, closes at once when the URL is null or empty, and otherwise
 * hands both to a DestinationIntelligenceWebFragment placed in frame_container. The fragment
 * writes its WebView back into mWebview, and OnBackPressed uses it to step back through page
 * history before closing the screen.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CrossCarrier.Localizations;
using System;
using System.Drawing;
using XamSvg;

namespace CrossCarrier.Droid
{
    [Activity(Label = "DestinationIntelligenceWebActivity", LaunchMode = LaunchMode.SingleTop)]
    public class DestinationIntelligenceWebActivity : BaseActivityActionBarActivity
    {
        string mUrl;
        public LinearLayout destIntlNavigationBar { get; set; }
        public WebView mWebview { get; set; }
        public bool updateDataWithNewLocation { get; set; }
        public bool getNewData { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ColorDrawable cDrawable = new ColorDrawable();
            cDrawable.Color = Android.Graphics.Color.ParseColor("#2c61d8");

                destIntlNavigationBar = FindViewById<LinearLayout>(Resource.Id.destinationDownloadLayout);
                SupportActionBar.SetHomeButtonEnabled(true);


            // The close icon is drawn from an SVG at 60 by 60, tinted white and forced to that
            // size, and then replaces the default up arrow in the action bar.
            var drawable = SvgFactory.GetDrawable(Resources, Resource.Raw.navbar_close, 60, 60, null, true);
            drawable.SetColorFilter(Android.Graphics.Color.White, PorterDuff.Mode.SrcAtop);
            drawable.ForcedSize = new Size(60, 60);

                SupportActionBar.SetHomeAsUpIndicator(drawable);

                mUrl = this.Intent.GetStringExtra("GlobalMeWebViewURL");
                string webTitle = this.Intent.GetStringExtra("WebViewTitle");
                // A missing or empty URL leaves nothing to show, so the activity finishes instead
                // of adding a fragment.
                if (mUrl != null && mUrl.Length > 0)
                {

                    DestinationIntelligenceWebFragment contentFragment = new DestinationIntelligenceWebFragment();
                    contentFragment.mWebViewUrl = mUrl;
                    contentFragment.mTitle = webTitle;
                    ReplaceFragment(contentFragment, "DestinationIntelligenceWebViewFragment");

                }
                else
                {
                    Finish();
                }


        }

        public void ReplaceFragment(Fragment fragment, string tag)
        {
            var transaction = FragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.frame_container, fragment);

            transaction.Commit();
        }

        /// <summary>
        /// Invisible hides the bar but still reserves its space in the layout.
        /// </summary>
        public void setVisibility()
        {
            destIntlNavigationBar.Visibility = ViewStates.Invisible;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            mUrl = null;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The home button closes the screen outright rather than walking back through web
            // history.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Finish();
            }
            return base.OnOptionsItemSelected(item);

        }

        public override void OnBackPressed()
        {
            // mWebview stays null until the fragment has created its view. Until then, or when the
            // page has no history to go back to, back closes the activity.
            if (mWebview != null && mWebview.CanGoBack())
            {
                mWebview.GoBack();
            }
            else
            {
                Finish();
            }
        }
    }
}
