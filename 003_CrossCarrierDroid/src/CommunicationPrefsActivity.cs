/*
 * Hosts one CommunicationPrefsFragment, built from the CallingPage and Index extras of the
 * launching intent, with the up button enabled.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;


namespace CrossCarrier.Droid
{
    [Activity(Label = "Benefits And Plan",ParentActivity =typeof(CommunicationPrefsActivity))]
    public class CommunicationPrefsActivity : BaseActivityActionBarActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            string _callingpage = Intent.GetStringExtra("CallingPage");
            // Index falls back to -1 when the extra is absent.
            int _index = Intent.GetIntExtra("Index",-1);

            ReplaceFragment(new CommunicationPrefsFragment(_callingpage,_index));
        }

        public void ReplaceFragment(Android.Support.V4.App.Fragment fragment)
        {
            // Replace removes whatever fragment the container held. Commit schedules the
            // transaction rather than running it immediately.
            this.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.frameLayoutFragmentContainer, fragment).Commit();
        }
    }
}
