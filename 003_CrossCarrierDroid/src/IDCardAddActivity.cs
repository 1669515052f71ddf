/*
 * Hosts the fragment for adding an ID card, with Up navigation back to IDCardActivity.
 */
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Fragment = Android.Support.V4.App.Fragment;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Declaring orientation, keyboard and screen size changes keeps Android from recreating the
    /// activity on rotation, so OnCreate and its fragment replace do not run again.
    /// </summary>
    [Activity(ParentActivity = typeof(IDCardActivity), ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.Keyboard | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class IDCardAddActivity : BaseActivityActionBarActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            ReplaceFragment(new IDCardAddFragment());
        }

        public void ReplaceFragment(Fragment fragment)
        {
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.fragmentContainer, fragment).Commit();
        }

        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                // Navigates to the ParentActivity declared above, IDCardActivity, within the same
                // task.
                NavUtils.NavigateUpFromSameTask(this);
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
