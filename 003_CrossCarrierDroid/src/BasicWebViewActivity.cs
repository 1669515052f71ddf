/*
 * Opens a single web page inside this screen. The launching intent's extras are copied onto a new
 * BasicWebViewFragment, which is placed in the content container. The action bar's home button is
 * drawn as a white close icon that finishes the activity.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace CrossCarrier.Droid
{
    [Activity]
    public class BasicWebViewActivity : BaseActivityActionBarActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.SupportActionBar.SetHomeButtonEnabled(true);
            // The close icon is rendered at 60 by 60 and tinted white over its own pixels. It is
            // given a forced size of the same value before it becomes the home indicator.
            var xmlSvg = XamSvg.SvgFactory.GetDrawable(this.Resources, XamSvg.Resource.Raw.close_x, 60, 60, null, true, XamSvg.Shared.Cross.SvgFillMode.SCALE_TO_FIT);
            (xmlSvg as Drawable).SetColorFilter(Color.White, PorterDuff.Mode.SrcAtop);
            xmlSvg.ForcedSize = new System.Drawing.Size(60, 60);
            this.SupportActionBar.SetHomeAsUpIndicator(xmlSvg);

            // Missing string extras come back as null and missing boolean extras as false, so a
            // caller that sends only title and url gets a plain page load.
            var title = this.Intent.GetStringExtra("title");
            var url = this.Intent.GetStringExtra("url");
            var hasHeaders = this.Intent.GetBooleanExtra("hasHeaders", false);
            var hasPostData = this.Intent.GetBooleanExtra("hasPostData", false);
            var postData = this.Intent.GetStringExtra("postData");
            var isHRA = this.Intent.GetBooleanExtra("isHRA", false);

            this.SetToolbarTitleAndContentDescription(title);
            BasicWebViewFragment basicWebViewFragment = new BasicWebViewFragment();

            basicWebViewFragment.url = url;
            basicWebViewFragment.hasHeaders = hasHeaders;
            basicWebViewFragment.hasPostData = hasPostData;
            basicWebViewFragment.postDataString = postData;
            basicWebViewFragment.isHRA = isHRA;
            
            // The fragment receives its settings through public fields set before this replace.
            // The replace adds no back-stack entry, so Back leaves the activity rather than
            // returning to an empty container.
            this.ReplaceFragment(basicWebViewFragment, "BaseWebViewFragment");
        }
        
        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment, string tag)
        {
            var transaction = this.SupportFragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.ContentView, fragment, tag);

            transaction.Commit();
        }
        
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // Home closes the screen, and the base handler still runs afterwards.
                case global::Android.Resource.Id.Home:
                    this.Finish();
                    return base.OnOptionsItemSelected(item);
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
