/*
 * Hosts the virtual-visit screens. OnCreate picks the first fragment from the featurecode extra.
 * ReplaceFragment swaps fragments into content_main and records each swap on the back stack, which
 * OnBackPressed then walks.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

namespace CrossCarrier.Droid
{
	[Activity(Label = "NowClinic", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class VirtualVisitsActivity : BaseActivityActionBarActivity
    {
        public FragmentTransaction fragmentTx;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Exact match only: a missing extra or any other value shows NowClinicFragment.
            if(Intent.GetStringExtra("featurecode") == "VIRTUAL_VISITS") {
                SetToolbarTitleAndContentDescription("Virtual Visits");
                ReplaceFragment (new VirtualVisitsFragment ());
        	}
            else{
                SetToolbarTitleAndContentDescription("NowClinic");
                ReplaceFragment(new NowClinicFragment());

            }
        }

        public void ReplaceFragment(Android.App.Fragment fragment)
        {
			fragmentTx = FragmentManager.BeginTransaction();
			fragmentTx.Replace(Resource.Id.content_main, fragment);
			fragmentTx.AddToBackStack(null);
			fragmentTx.Commit();
        }

		public override void OnBackPressed()
		{
			// The first fragment is itself a back-stack entry. At one entry, Back closes the
			// activity instead of leaving an empty container.
			if (FragmentManager.BackStackEntryCount == 1)
			{
				Finish();
			}
			else
			{
				FragmentManager.PopBackStack();
			}
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			switch (item.ItemId)
			{
				case global::Android.Resource.Id.Home:
					OnBackPressed();
					break;

			}
			return base.OnOptionsItemSelected(item);
		}
        
    }

}
