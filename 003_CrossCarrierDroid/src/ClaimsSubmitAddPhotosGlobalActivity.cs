/*
 * Hosts ClaimsSubmitAddPhotosGlobalFragment under a toolbar with up navigation. Any "filePaths"
 * string list in the launching intent is copied into the fragment's ImagePaths, so photos chosen
 * earlier appear as selected again. Because of the declared ConfigurationChanges, rotation and
 * keyboard changes do not recreate the activity.
 */
using System;

using Android.App;
using Android.Support.V4.App;
using Android.OS;
using System.Linq;
using Android.Widget;
using Android.Net;
using Android.Provider;
using Android.Content;

namespace CrossCarrier.Droid
{
	[Activity(ParentActivity = typeof(ClaimsSubmitNewActivity),
	ConfigurationChanges = Android.Content.PM.ConfigChanges.Keyboard | Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class ClaimsSubmitAddPhotosGlobalActivity : BaseActivityActionBarActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            ClaimsSubmitAddPhotosGlobalFragment claimsSubmitAddPhotosGlobalFragment = new ClaimsSubmitAddPhotosGlobalFragment();
            // When the extra is missing, the fragment keeps its default two-slot array.
            var filePaths = Intent.GetStringArrayListExtra("filePaths");
            if(filePaths != null)
            {
                string[] stringArrListStack = filePaths.Cast<string>().ToArray<string>();
                claimsSubmitAddPhotosGlobalFragment.ImagePaths = stringArrListStack;
            }
            ReplaceFragment(claimsSubmitAddPhotosGlobalFragment);
        }

        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment)
        {
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.fragmentContainer, fragment).Commit();
        }
    }
}
