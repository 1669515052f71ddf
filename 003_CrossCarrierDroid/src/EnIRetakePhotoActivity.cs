/*
 * Hosts EnIRetakePhotoFragment for the photo saved by ClaimPictureActivity, whose path arrives in
 * the "picture" extra. OnCreate turns that path into a Java file, gives it to the fragment as both
 * _file and _intialfile, and swaps the fragment into the container.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Views;

using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Widget;

using static CrossCarrier.Localizations.Localization;
using Android.Content.PM;


namespace CrossCarrier.Droid
{
    [Activity(Label = "EnIRetakePhotoActivity", LaunchMode = LaunchMode.SingleTask, ParentActivity = typeof(ClaimPictureActivity))]
    public class EnIRetakePhotoActivity : BaseActivityActionBarActivity
    {
        private EnIRetakePhotoFragment fragment;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);


            // Shows the Up arrow; the Activity attribute names ClaimPictureActivity as the parent.
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            var pictureFile = new Java.IO.File(Intent.GetStringExtra("picture"));

            fragment = new EnIRetakePhotoFragment();
            fragment._file = pictureFile;
            fragment._intialfile = pictureFile;
            ReplaceFragment(fragment, "RetakeEnI");
        }
        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment, string tag)
        {
            var fragmentTransaction = SupportFragmentManager.BeginTransaction();
            fragmentTransaction.Replace(Resource.Id.container, fragment,tag);
            // The transaction is not added to the back stack, so Back has no fragment entry to
            // pop.
            fragmentTransaction.Commit();
        }
    }
}
